using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Messaging;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using DORLERIA.Fortis.OAL;
using DORLERIA.Fortis.OAL.Internal;
using DORLERIA.FortisBlue.Server.DataContracts;
using Type = System.Type;

namespace DORLERIA.Fortis.OAL.Internal
{
	public abstract class TypedObjectBase : ObjectBase
	{
		#region Variables

		// These constants are needed to set the extended properties of certain system columns
		// so the user interface will know how to handle those columns.
		protected const string STROUTPUTFORMATID = "OutputFormatID";
		protected const string STROUTPUTFORMATMASK = "OutputFormatMask";
		protected const string STRINPUTFORMATID = "InputFormatID";
		protected const string STRINPUTFORMATMASK = "InputFormatMask";

		protected Guid typeID;
		protected Guid storageID;
		protected FortisType fortisType;
		protected DataSet objectData;
		protected bool overrideSystemEnteredData;
		protected bool markedAsDeleted;
		protected DateTime dateDeleted;
		#endregion

		#region Virtual functions
		internal abstract void CreateTypeTable(FortisType type);
		protected abstract DataColumn[] GetColumnArray(FortisType type, ACL.Permission permission);
		protected abstract DataColumn[] ServerSideOnlySystemColumnArray();
		internal abstract DataColumn[] GetSysColumns();
		internal abstract DataColumn GetNameColumn();
		internal abstract int GetNumberInType(Guid typeID);

		protected abstract bool SetSystemColumnReadOnly(string colname);
		protected abstract bool HideSystemColumn(string colname);
		internal abstract void CreateView(FortisType type);

		protected abstract DataColumn setupTypeColumn(bool isObjectIDColumn, bool isIdentityColumn, Field field);

		#endregion

		#region Constructor
		protected TypedObjectBase(Database db, DataSet dataSet) : base(db, dataSet)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the ID of the type.
		/// </summary>
		public Guid TypeID
		{
			get
			{
				// The id is cached from fortisType the first time it is read, and the reverse
				// lookup happens in FortisTYPE.
				if (typeID == Guid.Empty)
					if (fortisType != null)
						typeID = fortisType.ID;

				return typeID;
			}
		}

		/// <summary>
		/// Gets the type name of the object.
		/// </summary>
		public string TypeName
		{
			get
			{
				if (fortisType != null || typeID != Guid.Empty)
					return FortisTYPE.Name;
				return "";
			}
		}

		/// <summary>
		/// Gets the table name of the object's type.
		/// </summary>
		public string TypeTableName
		{
			get
			{
				if (fortisType != null || typeID != Guid.Empty)
					return FortisTYPE.TableName;
				return "";
			}
		}

		/// <summary>
		/// Gets the view name of the object's type.
		/// </summary>
		public string ViewName
		{
			get
			{
				if (fortisType != null || typeID != Guid.Empty)
					return FortisTYPE.ViewName;
				return "";
			}
		}

		/// <summary>
		/// Gets the storageID of the object.
		/// </summary>
		public Guid StorageID
		{
			get { return storageID; }
		}

		/// <summary>
		/// Gets whether the object is marked as deleted.
		/// </summary>
		public bool MarkedAsDeleted
		{
			get { return markedAsDeleted; }
		}

		/// <summary>
		/// Gets the date the object was deleted.
		/// </summary>
		public DateTime DateDeleted
		{
			get { return dateDeleted; }
		}

		/// <summary>
		/// Gets the DataSet with the document data.
		/// </summary>
		public DataSet Data
		{
			get { return getData(); }
		}

		/// <summary>
		/// Gets the FortisType
		/// </summary>
		public FortisType FortisTYPE
		{
			get
			{
				// The type is loaded on first use, either from typeID or from the factory.
				if (fortisType == null && typeID != Guid.Empty)
					fortisType = TypeFactory.GetFactory().GetType(DB, typeID);
				return fortisType;
			}
		}

		/// <summary>
		/// Gets the arraylist of fields.
		/// </summary>
		public System.Collections.ArrayList AllDBFields
		{
			get
			{
				if (fortisType != null || typeID != Guid.Empty)
					return FortisTYPE.AllFields;
				return new System.Collections.ArrayList();
			}
		}

		/// <summary>
		/// Gets the arraylist of field groups.
		/// </summary>
		public System.Collections.ArrayList AllFieldGroups
		{
			get
			{
				if (fortisType != null || typeID != Guid.Empty)
					return FortisTYPE.AllFieldGroups;
				return new System.Collections.ArrayList();
			}
		}

		/// <summary>
		/// Get the system columns
		/// </summary>
		public DataColumn[] SysColumns
		{
			get { return GetSysColumns(); }
		}

		/// <summary>
		/// Get the system column names
		/// </summary>
		public string[] SysColumnNames
		{
			get
			{
				DataColumn [] cols = GetSysColumns();
				string [] names = new string[cols.Length];
				for (int loop = 0; loop < cols.Length; loop++)
					names[loop] = cols[loop].ColumnName;
				return names;
			}
		}

		/// <summary>
		/// Get the field group identity column name
		/// </summary>
		public string FldGroupKeyColumnName
		{
			get
			{
				DataColumn fgIDColumn = getFldGroupKeyColumn();
				if (fgIDColumn == null) return "";
				return fgIDColumn.ColumnName;
			}
		}

		/// <summary>
		/// Get the field group identity column
		/// </summary>
		public DataColumn FldGroupKeyColumn
		{
			get { return getFldGroupKeyColumn();}
		}
		#endregion

		#region Protected functions

		/// <summary>
		/// Creates the datable for the type data.
		/// </summary>
		protected DataTable CreateTypeTableRow(FortisType type, Guid id, object[] userFieldData, ACL.Permission perm, string[] filePaths)
		{
			DataTable table = new DataTable(type.TableName);
			table.Columns.Add(ObjectIDColumn.ColumnName, Type.GetType("System.Guid"));


			// Get the fields.
			System.Collections.ArrayList fields = type.AllFields;

			int fieldcount = fields.Count;
			// Add columns for every field the user has set permissions for.
			Hashtable ht = new Hashtable(fieldcount);
			for (int loop = 0; loop < fieldcount;loop++)
			{
				Field field = (Field)fields[loop];
				if(field.IsSystemEntered)
					table.Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
				else
				{
					if (userFieldData != null && field.HasPermission(perm))
					{
						if (userFieldData[loop] != null)
						{
							table.Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
							ht.Add(field.ID, userFieldData[loop]);
						}
						else if (field.Required)
						{
							throw new OALSafeException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
						}
					}
					else if (field.Required)
					{
						throw new OALSafeException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
					}
				}
			}

			// Put the data into the columns.
			object [] items = new object[table.Columns.Count];
			int numItems = 0;
			// The first item fills the object-id column added first. The items that follow must
			// match the order in which the columns were added.
			items[numItems++] = id;

			ArrayList nestedIDs = new ArrayList(); // possible nested pick list ids in this type
			ArrayList nestedPicklistIDs = new ArrayList();
			ArrayList nestedPicklistValues = new ArrayList();
			for (int loop = 0; loop < fieldcount;loop++)
			{
				Field field = (Field)fields[loop];
				if (table.Columns.Contains(field.ColumnName))
				{
					object o = ht != null?ht[field.ID]:null;
					object v = SetFieldData(o, field, false, filePaths, false);

					if (field.NestedPicklistID != Guid.Empty)
					{
						nestedIDs.Add(field.NestedID);
						nestedPicklistIDs.Add(field.NestedPicklistID);
						// A nested pick list value must be a string. DBNull and null are both
						// passed on as "".
						nestedPicklistValues.Add(v != null? (v == System.DBNull.Value? "": (string)v): string.Empty);
					}
					items[numItems++] = (v != null? v: System.DBNull.Value);
				}
			}

			// Check constraints before inserting the row
			if (!validateNestedPicklistData(nestedIDs, nestedPicklistIDs, nestedPicklistValues))
			{
				throw new OALSafeException(rsMgr.GetText("InvalidNestedPicklistItem"));
			}

			table.Rows.Add(items);

			return table;
		}

		/// <summary>
		/// Creates data tables for the type's field group data.
		/// </summary>
		protected DataTable[] CreateFieldGroupTableRows(FortisType type, DataColumn fgIDColumn, Guid id, FortisBlue.Server.DataContracts.FieldGroupData[] fieldGroupData, ACL.Permission perm)
		{
			// Get the field groups
			System.Collections.ArrayList fieldGroups = type.AllFieldGroups;

			DataTable[] tables = new DataTable[fieldGroups.Count];

			// Create tables for each fieldgroup.
			for (int loop = 0; loop < fieldGroups.Count; loop++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroups[loop];

				// Build a new struct of fieldGroupData that only has data for a single field group.
				FortisBlue.Server.DataContracts.FieldGroupData singleFieldGroupData = null;
				if (fieldGroupData != null)
				{
					for (int counter = 0; counter < fieldGroupData.Length; counter++)
					{
						if (fieldGroupData[counter] != null && fieldGroup.Name == fieldGroupData[counter].Name)
						{
							singleFieldGroupData = new FortisBlue.Server.DataContracts.FieldGroupData();
							singleFieldGroupData.Name = fieldGroupData[counter].Name;
							singleFieldGroupData.FieldData = fieldGroupData[counter].FieldData;
							break;
						}
					}
				}

				if (singleFieldGroupData != null && singleFieldGroupData.FieldData != null)
				{
					tables[loop] = new DataTable(fieldGroup.TableName);
					tables[loop].Columns.Add(FldGroupKeyColumnName, System.Type.GetType("System.Int32"));
					tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrement = true;
					tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrementSeed = 1;
					tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrementStep = 1;
					tables[loop].Columns[FldGroupKeyColumnName].Unique = true;
					tables[loop].PrimaryKey = new DataColumn[]{tables[loop].Columns[FldGroupKeyColumnName]};
					tables[loop].Columns.Add(fgIDColumn.ColumnName, Type.GetType("System.Guid"));

					foreach (Field field in fieldGroup.Fields)
					{
						tables[loop].Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
					}

					// Each client row becomes a new row keyed from 1 upward. Position 0 is the key
					// and position 1 the owner id, and field values are stored starting at
					// position 2.
					for (int rowCount = singleFieldGroupData.FieldData.GetUpperBound(0), rowLoop = 0; rowLoop <= rowCount; rowLoop++)
					{
						DataRow newRow = tables[loop].NewRow();
						tables[loop].Rows.Add(newRow);
						newRow[1] = id;
						int column = 0;
						foreach (Field field in fieldGroup.Fields)
						{
							if (field.IsSystemEntered || field.HasPermission(perm))
							{
								// Here the client row is indexed from 0 by field, so it holds
								// field values only, with no key column in front.
								newRow[column+2] = SetFieldData(singleFieldGroupData.FieldData[rowLoop][column], field, false, null, false);
							}
							else
							{
								if (field.Required)
								{
									throw new OALSafeException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
								}
								newRow[column+2] = System.DBNull.Value;
							}

							column++;
						}
					}
				}
				else
					tables[loop] = null;
			}

			return tables;
		}


		/// <summary>
		/// Updates the type data and the field group data of the database with the data in the data parameter.
		/// </summary>
		internal int Update(DataSet updateDataSet, FortisBlue.Server.DataContracts.Results dataInfo, FortisBlue.Server.DataContracts.TypedObjectBase data, Guid typeID, DataSet objectData, 
			string viewName, string typeName, 
			DataColumn idColumn, DataColumn fgIDColumn,
			DataColumn dateModifiedColumn, bool orFldModify, string[] filePaths)
		{
			// Both branches run inside one transaction scope, which commits only when
			// updateUsingView returns 1. Any exception is wrapped as UpdateError. The cached
			// Document or Folder is evicted whether the call succeeds or fails.
			try
			{
				// GetPath is called first so that an object the user can no longer view fails
				// before any work is done.
				GetPath();	// This will throw an exception if the object is no longer viewable to the user.
				using (System.Transactions.TransactionScope scope
					= new System.Transactions.TransactionScope(this.scopeOption, options))
				{
					int result;

					FortisType type = TypeFactory.GetFactory().GetType(DB, typeID);

					if (updateDataSet == null)
					{
						result = this.updateUsingView(objectData, type, idColumn, fgIDColumn, dataInfo, data, dateModifiedColumn, orFldModify, filePaths);
					}
					else
					{
						result = this.updateUsingView(updateDataSet, type, idColumn, fgIDColumn, dataInfo, data, dateModifiedColumn, orFldModify, filePaths);
					}

					if (result == 1)
					{
						scope.Complete();
						return 0;
					}
					// The scope is disposed without Complete here, so any database changes roll
					// back.
					return int.MinValue;
				}
			}
			catch (Exception e)
			{
				throw new OALException(rsMgr.GetText("UpdateError"), e);
			}
			finally
			{
				// Regardless of success, delete the item from the cache
				if (this is Document)
					DocumentFactory.GetFactory().DeleteObjectFromCache(this.ID);
				else if (this is Folder)
					FolderFactory.GetFactory().DeleteObjectFromCache(this.ID);
			}
		}


		/// <summary>
		/// Applies changes from data to row 0 of the first table. Columns are written only where
		/// the user has Set permission (when orFldModify is true) or Modify permission. Changed
		/// values are collected for the audit trail and nested pick lists are validated before
		/// anything is written.
		/// </summary>
		private int updateUsingView(DataSet dataset, FortisType type, DataColumn idColumn, DataColumn fgIDColumn,
			FortisBlue.Server.DataContracts.Results dataInfo, FortisBlue.Server.DataContracts.TypedObjectBase data,
			DataColumn dateModifiedColumn, bool orFldModify, string[] filePaths)
		{
			// Keep track of fields modified for use in Audit trail
			ArrayList newAuditAttributes = new ArrayList();
			ArrayList newAuditAttributesPreviousValues = new ArrayList();
			ArrayList newAuditAttributeValues = new ArrayList();

			ArrayList fields = type.AllFields;
			DataColumn [] columns = new DataColumn[fields.Count];
			DataTable table = dataset.Tables[0];
			int numCol = 0;

			// Check constraints before proceeding with the update
			ArrayList nestedIDs = new ArrayList(); // possible nested pick list ids in this type
			ArrayList nestedPicklistIDs = new ArrayList();
			ArrayList nestedPicklistValues = new ArrayList();
			for (int counter = 0; counter < fields.Count; counter++)
			{
				Field field = (Field)fields[counter];
				bool check = false;
				bool currencyField = (field.DataType == "Currency");
				if (orFldModify)
				{
					if (field.HasPermission(ACL.Permission.Set))
						check = true;
				}
				else if (field.HasPermission(ACL.Permission.Modify))
					check = true;

				if (check && table.Columns.Contains(field.ColumnViewName))
				{
					string colName = field.ColumnViewName;

					// Get audit value
					if (data != null)
					{
						// The old value is read before updateData overwrites the row, so the audit
						// trail can record the previous value.
						object oldValue = table.Rows[0][colName];
						if(this.updateData(table, dataInfo, data, field, colName,filePaths))
						{
							columns[numCol++] = table.Columns[colName];

							// Currency values are compared after a round trip through float, so a
							// value reformatted without changing it, such as "5.0" and "5", is not
							// audited as a change. Text that does not parse is treated as "".
							if (currencyField)
							{
								float val = 0;
								string sOldValue = float.TryParse(oldValue.ToString(),out val)?val.ToString():"";
								string sNewValue = float.TryParse(table.Rows[0][colName].ToString(), out val)?val.ToString():"";
								if (sOldValue != sNewValue)
								{
									newAuditAttributes.Add(field.Name);
									newAuditAttributeValues.Add(sNewValue);
									newAuditAttributesPreviousValues.Add(sOldValue);
								}
							}
							else
							{
								if (oldValue.ToString() != table.Rows[0][colName].ToString())
								{
									newAuditAttributes.Add(field.Name);
									newAuditAttributeValues.Add(table.Rows[0][colName].ToString());
									newAuditAttributesPreviousValues.Add(oldValue.ToString());
								}
							}
						}
					}

					if(field.NestedPicklistID != Guid.Empty)
					{
						nestedIDs.Add(field.NestedID);
						nestedPicklistIDs.Add(field.NestedPicklistID);				
						nestedPicklistValues.Add(table.Rows[0][colName] != System.DBNull.Value? (string)table.Rows[0][colName]: "");
					}
				}
			}

			if (!validateNestedPicklistData(nestedIDs,nestedPicklistIDs, nestedPicklistValues))
			{
				throw new OALException(rsMgr.GetText("InvalidNestedPicklistItem"));
			}
			

			// Update the data in the database. This will update the fields for which the user has modify permission.
			if (dateModifiedColumn != null && table.Columns.Contains(dateModifiedColumn.ColumnName))
			{
				table.Rows[0][dateModifiedColumn.ColumnName] = DateTime.UtcNow;
				DataTable [] tables = new DataTable[]{table};
				string[] tableNames = new string[]{type.ViewName};
				DataColumn [] cols = new DataColumn[]{dateModifiedColumn};
				DataColumn [] keys = new DataColumn[]{idColumn, this.TimestampColumn};
				int [] result = UpdateDataTableRecords(tables, tableNames, cols, keys);
				if (result[0] != 1)
					throw new OALException(rsMgr.GetText("NoRecUpdated"));
			}
			else throw new OALException(rsMgr.GetText("NoDateModifiedColumn"));

			if (numCol > 0)
			{
				DataColumn [] updateView = new DataColumn[numCol];
				for (int counter = 0; counter < numCol; counter ++)
					updateView[counter] = columns[counter];
				DataTable [] tables = new DataTable[]{table};
				string[] tableNames = new string[]{type.ViewName};
				DataColumn [] keys = new DataColumn[]{idColumn};
				int [] result = UpdateDataTableRecords(tables, tableNames, updateView, keys);
				if (result[0] == 1)
				{
					// idColumn is passed as the fgIDColumn parameter, and it supplies the
					// object-id column name for rows that are inserted.
					this.updateFieldGroups(dataset, type, idColumn, dataInfo, data, ref newAuditAttributes, ref newAuditAttributeValues, ref newAuditAttributesPreviousValues);
				}
				else
					throw new OALException(rsMgr.GetText("NoRecUpdated"));
			}
			// With no field columns changed, only the field groups still need updating. When
			// fields did change, updateFieldGroups already ran above, and numCol is still positive
			// here.
			if (numCol == 0)	// Only the date modified has changed
				this.updateFieldGroups(dataset, type, idColumn, dataInfo, data, ref newAuditAttributes, ref newAuditAttributeValues, ref newAuditAttributesPreviousValues);

			AuditDBEvent(FortisBlue.Server.DataContracts.ObjectTypes.Document,
				this.GetPath(),
				convertArrayListToStringArray(newAuditAttributes),
				convertArrayListToStringArray(newAuditAttributeValues),
				convertArrayListToStringArray(newAuditAttributesPreviousValues),
				FortisBlue.Server.DataContracts.AuditEvent.Indexed,
				true);

			return 1;
		}

		// Validate the row contents made according to the hierarchical constraints established for the given picklistID(s).
		// Each nestedPicklistValue is part of the key chain pointed by the nestedPicklistID_i
		// Returns false if one or more of the contents are not valid.
		private bool validateNestedPicklistData(ArrayList nestedIDs, ArrayList nestedPicklistIDs, ArrayList nestedPicklistValues)
		{
			int listItemsToValidate = nestedPicklistIDs.Count;

			if (listItemsToValidate > 0)
			{
				// get the list of nested pick list unique ids (this type)
				ArrayList uniqueNestedIDs = new ArrayList();
				for (int listItemLoop = 0; listItemLoop < nestedIDs.Count; listItemLoop++)
				{
					Guid nestedID = (Guid)nestedIDs[listItemLoop];
					bool alreadyInList = false;
					for (int uniqueNestedIDLoop = 0; uniqueNestedIDLoop < uniqueNestedIDs.Count; uniqueNestedIDLoop++)
					{
						if (nestedID == (Guid)uniqueNestedIDs[uniqueNestedIDLoop])
						{
							alreadyInList = true;
							break;
						}
					}
					if (!alreadyInList)
						uniqueNestedIDs.Add(nestedID);
				}

				for (int uniqueNestedIDLoop = 0; uniqueNestedIDLoop < uniqueNestedIDs.Count; uniqueNestedIDLoop++)
				{
					Guid nestedID = (Guid)uniqueNestedIDs[uniqueNestedIDLoop];
					// Build a list of the fields with picklistID_i* (chain)
					ArrayList npListIDs = new ArrayList();
					ArrayList npListValues = new ArrayList();

					for (int listItemLoop = 0; listItemLoop < nestedIDs.Count; listItemLoop++)
					{
						if ((Guid)nestedIDs[listItemLoop] == nestedID)
						{
							npListIDs.Add((Guid)nestedPicklistIDs[listItemLoop]);
							npListValues.Add((string)nestedPicklistValues[listItemLoop]);
						}
					}

					// Convert the arraylist to the actual array (interface ValidateNestedPicklistValue)
					Guid[] _npListIDs = new Guid[npListIDs.Count];
					string[] _npListValues = new string[npListValues.Count];

					for (int nextListLoop = 0; nextListLoop < _npListIDs.Length; nextListLoop++)
					{
						_npListIDs[nextListLoop] = (Guid)npListIDs[nextListLoop];
						_npListValues[nextListLoop] = (string)npListValues[nextListLoop];
					}

					NestedPicklist np = new NestedPicklist(DB, nestedID);
					if (!np.ValidateNestedPickListValue(_npListIDs, _npListValues))
						return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Deletes every loaded row whose key is absent from the client data, and records each
		/// viewable column as cleared in the audit trail. If the client sent no rows for the group,
		/// nothing is deleted.
		/// </summary>
		private int deleteFieldGroupRows(DataTable fldGroupTable, FieldGroup fldGroup, FortisBlue.Server.DataContracts.FieldGroup fieldGroupInfo, object[][] fieldGroupFieldData,
			ref ArrayList auditAttributeNames,
			ref ArrayList auditAttributeValues,
			ref ArrayList auditAttributePreviousValues)
		{
			int rowTouched = 0;
			foreach(DataRow row in fldGroupTable.Rows)
			{
				// If we can't find this row in our updated dataset, delete it.
				bool foundRow = false;
				int id = Convert.ToInt32(row[FldGroupKeyColumnName]);
				if (fieldGroupFieldData == null)
					break;
				// The names always match when called from updateFieldGroups. If they did not
				// match, every row would count as not found and be deleted.
				if (fieldGroupInfo.Name == fldGroup.Name)
				{
					for (int rowCount = fieldGroupFieldData.GetUpperBound(0), rowLoop = 0; rowLoop <= rowCount; rowLoop++)
					{
						if (id == Convert.ToInt32(fieldGroupFieldData[rowLoop][0]))
						{
							foundRow = true;
							break;
						}
					}
				}
				if (!foundRow)
				{
					// Keep track of fields modified for use in Audit trail
					foreach (Field f in fldGroup.Fields)
					{
						if(fldGroupTable.Columns.Contains(f.ColumnName))
						{
							auditAttributeNames.Add(fldGroup.Name + ":" + f.Name);
							auditAttributeValues.Add("");
							auditAttributePreviousValues.Add(row[f.ColumnName] != System.DBNull.Value? row[f.ColumnName].ToString(): "");
						}
					}

					row.Delete();
					rowTouched++;
				}
			}
			return rowTouched;
		}

		/// <summary>
		/// Applies client rows for each field group table in the dataset. Rows with id 0 are new,
		/// existing ids are updated, and rows the client left out are deleted. Returns the number
		/// of records updated or inserted.
		/// </summary>
		private int updateFieldGroups(DataSet dataset, FortisType type, DataColumn fgIDColumn,
			FortisBlue.Server.DataContracts.Results dataInfo,
			FortisBlue.Server.DataContracts.TypedObjectBase data,
			ref System.Collections.ArrayList auditAttributeNames,
			ref System.Collections.ArrayList auditAttributeValues,
			ref System.Collections.ArrayList auditAttributePreviousValues)
		{
			if (dataInfo.FieldGroups == null)
				return 0;

			int result=0;

			// Get the field groups
			System.Collections.ArrayList fieldGroups = type.AllFieldGroups;

			// Update the table of each fieldgroup.
			for (int loop = 0; loop < fieldGroups.Count; loop++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroups[loop];

				if (dataset.Tables.Contains(fieldGroup.TableName))
				{
					bool idColSet = false;
					DataTable table = dataset.Tables[fieldGroup.TableName];

					if (table.Columns.Contains(FldGroupKeyColumnName) == false)
						throw new OALException(rsMgr.GetText("FldGroupPrimaryKey"));

					// Find the maximum value of the field group primary key already used to avoid assigning a primary key value already assigned
					int maxValueUsed = 0;
					FortisBlue.Server.DataContracts.FieldGroup fieldGroupInfo = null;
					object[][] fieldGroupData = null;

					for (int counter = 0; counter < dataInfo.FieldGroups.Length; counter++)
					{
						if (dataInfo.FieldGroups[counter].Name == fieldGroup.Name)
						{
							fieldGroupInfo = dataInfo.FieldGroups[counter];
							// data.FieldGroupData is indexed with the same counter as
							// dataInfo.FieldGroups, so both arrays must list groups in the same
							// order.
							if (data.FieldGroupData[counter].FieldData != null)
							{
								fieldGroupData = data.FieldGroupData[counter].FieldData;
								for (int rowCount = data.FieldGroupData[counter].FieldData.GetUpperBound(0), rowLoop = 0; rowLoop <= rowCount; rowLoop++)
								{
									int currentID = Convert.ToInt32(data.FieldGroupData[counter].FieldData[rowLoop][0]);
									// An id of 0 marks a new row, so the table will need an insert
									// after the updates.
									if (currentID == 0)
										idColSet = true;
									if (currentID > maxValueUsed)
										maxValueUsed = currentID;
								}
							}
						}
					}

					table.Columns[FldGroupKeyColumnName].AutoIncrement = true;
					// New rows are numbered from one above the largest id the client sent. For
					// example, with ids 3 and 7 the next new row gets 8, which avoids a duplicate
					// key.
					table.Columns[FldGroupKeyColumnName].AutoIncrementSeed = maxValueUsed + 1;
					table.Columns[FldGroupKeyColumnName].AutoIncrementStep = 1;
					table.Columns[FldGroupKeyColumnName].Unique = true;
					table.PrimaryKey = new DataColumn[]{table.Columns[FldGroupKeyColumnName]};

					DataColumn[] columns = new DataColumn[fieldGroup.Fields.Length];
					int numCol = 0;
					int numColFieldGroupPermission = 0;

					// Set field data
					dataset.EnforceConstraints = false;

					foreach (Field field in fieldGroup.Fields)
					{
						if (field.HasPermission(ACL.Permission.Modify))
						{
							numColFieldGroupPermission++;

							string colName = field.ColumnName;

							if (table.Columns.Contains(colName))
							{
								if (setFieldGroupData(table, fieldGroupInfo, fieldGroupData, field, colName, true, ref auditAttributeNames, ref auditAttributeValues, ref auditAttributePreviousValues))
									columns[numCol++] = table.Columns[colName];
							}
						}
					}
					dataset.EnforceConstraints = true;

					int rowDeleteCount = 0;

					// Rows are deleted only when the user can modify every field in the group, so
					// a partial view of a row can never remove data the user cannot see.
					if (numColFieldGroupPermission == fieldGroup.Fields.Length)
					{
						rowDeleteCount = deleteFieldGroupRows(table, fieldGroup, fieldGroupInfo, fieldGroupData,
							ref auditAttributeNames, ref auditAttributeValues, ref auditAttributePreviousValues);
					}

					if (rowDeleteCount > 0)
					{
						DataTable [] tables = new DataTable[]{table};
						DeleteDataTableRecords(tables, new DataColumn[] {table.Columns[FldGroupKeyColumnName]});
					}

					// Update the data in the database. This will update the fields for which the user has modify permission.
					DataColumn [] updateView;
					if (numCol > 0)
					{
						updateView = new DataColumn[numCol];
						for (int counter = 0; counter < numCol; counter++)
							updateView[counter] = columns[counter];

						DataTable [] tables = new DataTable[]{table};
						string[] tableNames = new string[]{table.TableName};
						int numOK = UpdateDataTableRecords(tables, tableNames, updateView, new DataColumn[] {table.Columns[FldGroupKeyColumnName]})[0];
						result += numOK;

						// New rows are inserted only after the update pass. They get the owning
						// object id, and a column is added for it because the loaded table may
						// lack one.
						if (idColSet)
						{
							// Set the fgIDColumn (ObjectID)
							table.Columns.Add(fgIDColumn.ColumnName);
							foreach (DataRow row in table.Rows)
							{
								if (row.RowState == DataRowState.Added)
									row[fgIDColumn.ColumnName] = ObjectID;
							}
							result += InsertDataTableRecords(new DataTable[]{table})[0];
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Finds the client value for this field by matching ID in dataInfo.Fields; data.FieldData
		/// must be in the same order. Returns true when the row was written. A null result from
		/// SetFieldData, such as a skipped creation value, leaves the row unchanged.
		/// </summary>
		private bool updateData(DataTable table, FortisBlue.Server.DataContracts.Results dataInfo, FortisBlue.Server.DataContracts.TypedObjectBase data, Field field, string colName, string[] filePaths)
		{
			for (int counter = 0; counter < dataInfo.Fields.Length; counter++)
			{
				if (dataInfo.Fields[counter].ID == field.ID)
				{
					// Check if the value is the name and assoc id of a picklist item.
					// If it is, use the congruent picklist item value to ensure that the case of the
					// character data matches the congruent picklist item.
					object modifiedData = null;
						
					if(field.HasPicklist == false)
						modifiedData = SetFieldData(data.FieldData[counter], field, true, filePaths);
					else
					{
						// check if the field has a picklist
						// make sure data.FieldData[counter].ToString() is a valid pick list item
						string congruentPicklistValue = "";

						if( ( data.FieldData[counter].ToString().ToUpper() == table.Rows[0][colName].ToString().ToUpper() )&&
							field.PicklistObject.ValidatePicklistValue(data.FieldData[counter].ToString(), out congruentPicklistValue, true) )
						{
							// these are the same now use the one already in the database
							modifiedData = table.Rows[0][colName];
						}
						else
						{
							modifiedData = SetFieldData(data.FieldData[counter], field, true, filePaths);
						}
					}

					if (modifiedData != null)
					{
						table.Rows[0][colName] = modifiedData;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Insert path. Column 0 of each client row is the row key, so field data starts at column
		/// 1. System-entered fields with no client data get their generated value in row 0.
		/// </summary>
		private bool setFieldGroupData(DataTable table, FieldGroup fieldGroupInfo, object[][] fieldGroupData, Field field, string colName, bool update,
			ref System.Collections.ArrayList auditAttributeNames,
			ref System.Collections.ArrayList auditAttributeValues,
			ref System.Collections.ArrayList auditAttributePreviousValues)
		{
			bool result = false;
			bool haveFieldGroupInfo = false;
			
			if (fieldGroupInfo != null && fieldGroupData != null)
			{
				int counter = 1;

				foreach (Field field1 in fieldGroupInfo.Fields)
				{
					// Loop through all rows of fieldGroup passed in from the client to find the data assoicated with the
					// field being updated.
					// fieldGroupData==null means this field is a "clear" to a multiple value field.
					if (field1.ID == field.ID)
					{
						bool currencyField = (field.DataType == "Currency");
						haveFieldGroupInfo = true;
						for (int count = fieldGroupData.GetUpperBound(0), loop = 0; loop <= count; loop++)
						{
							object oldData = fieldGroupData[loop][counter];
							// The value is handled as a working version only when the object
							// being created is one. Otherwise length, pick list and required
							// checks apply.
							object modifiedData = SetFieldData(oldData, field, update, null, !update && fieldGroupWorkingVersion);
							if (modifiedData != null)
							{
								// Find the row in the fieldGroupData that matches with the primary
								// key in the table. Each table is a field group table.
								int id = Convert.ToInt32(fieldGroupData[loop][0]);
								DataRow row;
								object v;
								if (id == 0)	// New row.
								{
									row = table.NewRow();
									v = "";
									table.Rows.Add(row);
									// The new auto-increment key is written back into the client
									// array, so later fields in the same row find this row instead
									// of creating another one.
									fieldGroupData[loop][0] = Convert.ToString(row[FldGroupKeyColumnName]);
								}
								else	// Find existing row and get old data.
								{
									row = table.Rows.Find(id);
									v = row[colName];
								}

								if (row != null)
								{
									row[colName] = modifiedData;
									result = true;

									// Keep track of fields modified for use in Audit trail
									if (currencyField)
									{
										float val = 0;
										string sOldValue = float.TryParse(v.ToString(),out val)?val.ToString():"";
										string sNewValue = float.TryParse(modifiedData.ToString(), out val)?val.ToString():"";
										if (sOldValue != sNewValue)
										{
											auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
											auditAttributeValues.Add(sNewValue);
											auditAttributePreviousValues.Add(sOldValue);
										}
									}
									else
									{
										if (v.ToString() != modifiedData.ToString())
										{
											auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
											auditAttributeValues.Add(modifiedData.ToString());
											auditAttributePreviousValues.Add(v.ToString());
										}
									}
								}
							}
						}
					}
					
					counter++;
				}
			}

			if (!haveFieldGroupInfo && field.IsSystemEntered)
			{
				object modifiedData = SetFieldData(null, field, update, null, false);

				if (modifiedData != null)
				{
					object v;
					DataRow row;
					if (table.Rows.Count == 0)
					{
						row = table.NewRow();
						v = "";
						row[colName] = modifiedData;
						table.Rows.Add(row);
					}
					else
					{
						row = table.Rows[0];
						v = row[colName];
						row[colName] = modifiedData;
					}
					result = true;

					// Keep track of fields modified for use in Audit trail
					if (v.ToString() != modifiedData.ToString())
					{
						// fieldGroupInfo can be null here when no client group was supplied, so
						// this dereference needs an instance to exist.
						auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
						auditAttributeValues.Add(modifiedData.ToString());
						auditAttributePreviousValues.Add(v.ToString());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Update path. Unlike the overload above, the field counter starts at 0 and indexes the
		/// client row directly. Pick list values that match the stored value, ignoring case, keep
		/// the stored spelling.
		/// </summary>
		private bool setFieldGroupData(DataTable table, FortisBlue.Server.DataContracts.FieldGroup fieldGroupInfo, object[][] fieldGroupData, Field field, string colName, bool update,
			ref System.Collections.ArrayList auditAttributeNames,
			ref System.Collections.ArrayList auditAttributeValues,
			ref System.Collections.ArrayList auditAttributePreviousValues)
		{
			bool result = false;
			bool haveFieldGroupInfo = false;
			
			if (fieldGroupInfo != null && fieldGroupData != null)
			{
				int counter = 0;

				foreach (FortisBlue.Server.DataContracts.Field field1 in fieldGroupInfo.Fields)
				{
					// Loop through all rows of fieldGroup passed in from the client to find the data assoicated with the
					// field being updated.
					// fieldGroupData==null means this field is a "clear" to a multiple value field.
					if (field1.ID == field.ID)
					{
						bool currencyField = (field.DataType == "Currency");
						haveFieldGroupInfo = true;
						for (int count = fieldGroupData.GetUpperBound(0), loop = 0; loop <= count; loop++)
						{
							object oldData = fieldGroupData[loop][counter];

							object modifiedData = null;
						
							if(field.HasPicklist == false)
								modifiedData = SetFieldData(oldData, field, update, null, false);
							else
							{
								int id = Convert.ToInt32(fieldGroupData[loop][0]);
								object v;
								if (id == 0)	// New row.
								{
									v = "";
								}
								else	// Find existing row and get old data.
								{
									// A client id with no matching row returns null here, and the
									// next line then throws. The ids must come from the loaded
									// table.
									DataRow row = table.Rows.Find(id);
									v = row[colName];
								}

								// check if the field has a picklist
								// make sure oldData.ToString() is a valid pick list item
								string congruentPicklistValue = "";

								// When the new text equals the stored text ignoring case and is a
								// valid pick list item, the stored casing is kept so that no audit
								// entry is recorded for a change in case only.
								if( ( oldData.ToString().ToUpper() == v.ToString().ToUpper() )&&
									field.PicklistObject.ValidatePicklistValue(oldData.ToString(), out congruentPicklistValue, true) )
								{
									// these are the same now use the one already in the database
									modifiedData = v.ToString();
								}
								else
								{
									modifiedData = SetFieldData(oldData, field, update, null, false);
								}
							}

							if (modifiedData != null)
							{
								// Find the row in the fieldGroupData that matches with the primary
								// key in the table. Each table is a field group table.
								int id = Convert.ToInt32(fieldGroupData[loop][0]);
								DataRow row;
								object v;
								if (id == 0)	// New row.
								{
									row = table.NewRow();
									v = "";
									table.Rows.Add(row);
									fieldGroupData[loop][0] = Convert.ToString(row[FldGroupKeyColumnName]);
								}
								else	// Find existing row and get old data.
								{
									row = table.Rows.Find(id);
									v = row[colName];
								}

								if (row != null)
								{
									row[colName] = modifiedData;
									result = true;

									// Keep track of fields modified for use in Audit trail
									if (currencyField)
									{
										float val = 0;
										string sOldValue = float.TryParse(v.ToString(),out val)?val.ToString():"";
										string sNewValue = float.TryParse(modifiedData.ToString(), out val)?val.ToString():"";
										if (sOldValue != sNewValue)
										{
											auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
											auditAttributeValues.Add(sNewValue);
											auditAttributePreviousValues.Add(sOldValue);
										}
									}
									else
									{
										if (v.ToString() != modifiedData.ToString())
										{
											auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
											auditAttributeValues.Add(modifiedData.ToString());
											auditAttributePreviousValues.Add(v.ToString());
										}
									}
								}
							}
						}
					}
					
					counter++;
				}
			}

			if (!haveFieldGroupInfo && field.IsSystemEntered)
			{
				object modifiedData = SetFieldData(null, field, update, null, false);

				if (modifiedData != null)
				{
					object v;
					DataRow row;
					if (table.Rows.Count == 0)
					{
						row = table.NewRow();
						v = "";
						row[colName] = modifiedData;
						table.Rows.Add(row);
					}
					else
					{
						row = table.Rows[0];
						v = row[colName];
						row[colName] = modifiedData;
					}
					result = true;

					// Keep track of fields modified for use in Audit trail
					if (v.ToString() != modifiedData.ToString())
					{
						auditAttributeNames.Add(fieldGroupInfo.Name + ":" + field.Name);
						auditAttributeValues.Add(modifiedData.ToString());
						auditAttributePreviousValues.Add(v.ToString());
					}
				}
			}
			return result;
		}

		// Preconditions:
		//   table is in a dataset and has a single record.
		private DataField setSystemDataField(DataTable table, string columnName, string dataType, int size)
		{
			if (table.Columns.Contains(columnName))
			{
				DataField dfield = new DataField();
				dfield.fieldID = Guid.Empty;
				dfield.fieldName = columnName;
				dfield.dataType = dataType;
				dfield.size = size;
				dfield.precision = 0;
				dfield.scale = 0;
				dfield.useMinMax = false;			// no min/max rules
				dfield.maxDate = DateTime.MaxValue;
				dfield.minDate = DateTime.MinValue;
				dfield.maxReal = double.MaxValue;
				dfield.minReal = double.MinValue;
				dfield.maxSize = int.MaxValue;
				dfield.minSize = int.MinValue;
				dfield.isPrimary = false;
				dfield.readOnly = this.SetSystemColumnReadOnly(columnName);
				dfield.hidden = this.HideSystemColumn(columnName);
				dfield.outputFormat = "";			// no input/output formats
				dfield.inputFormat = "";
				dfield.pickListID = Guid.Empty;		// no picklist
				dfield.picklistID_IsNested = false;

				return dfield;
			}
			return null;
		}

		private DataField setAdditionalDataField(DataTable table, string columnName, string dataType)
		{
			if (table.Columns.Contains(columnName))
			{
				DataColumn col = table.Columns[columnName];

				DataField dfield = new DataField();
				dfield.fieldID = Guid.Empty;
				dfield.fieldName = columnName;
				dfield.dataType = dataType;
				dfield.size = col.MaxLength;
				dfield.precision = 0;
				dfield.scale = 0;
				dfield.useMinMax = false;
				dfield.maxDate = DateTime.MaxValue;
				dfield.minDate = DateTime.MinValue;
				dfield.maxReal = double.MaxValue;
				dfield.minReal = double.MinValue;
				dfield.maxSize = int.MaxValue;
				dfield.minSize = int.MinValue;
				dfield.isPrimary = false;
				dfield.readOnly = col.ReadOnly;
				dfield.hidden = col.ExtendedProperties.Contains("Hidden")?(bool)col.ExtendedProperties["Hidden"]:false;
				dfield.outputFormat = "";
				dfield.inputFormat = "";
				dfield.pickListID = Guid.Empty;

				return dfield;
				
			}
			return null;
		}

		private DataField setUserDataField(DataTable table, string columnName, Field field, Guid primaryFldID, bool modify)
		{
			if (table.Columns.Contains(columnName))
			{
				DataField dfield = new DataField();
				dfield.fieldID = field.ID;
				dfield.fieldName = field.Name;
				dfield.dataType = field.DataType;
				dfield.size = field.Size;
				dfield.precision = field.Precision;
				dfield.scale = field.Scale;
				dfield.useMinMax = field.UseMinMax;
				dfield.maxDate = field.MaxDate;
				dfield.minDate = field.MinDate;
				dfield.maxReal = field.MaxReal;
				dfield.minReal = field.MinReal;
				dfield.maxSize = field.MaxSize;
				dfield.minSize = field.MinSize;
				dfield.isPrimary = field.ID == primaryFldID;
				dfield.readOnly = field.IsSystemEntered || field.HasPermission(modify?ACL.Permission.Modify:ACL.Permission.Set) == false;
				dfield.hidden = field.HasPermission(ACL.Permission.View) == false;
				dfield.outputFormat = field.OutputFormatMask;
				dfield.inputFormat = field.InputFormatMask;
				if (field.HasNestedPicklistAssociation)
				{
					dfield.pickListID = field.NestedPicklistID;
					dfield.picklistID_IsNested = true;
				}
				else
				{
					dfield.pickListID = field.PicklistID;
					dfield.picklistID_IsNested = false;
				}

				return dfield;
			}
			return null;
		}

		private object setFieldData(DataRow row, string columnName)
		{
			object o = row[columnName];
			if (o == System.DBNull.Value)
				o = "";
			return o;
		}

		/// <summary>
		/// Describes row 0 in column order: system columns first, then user fields, then extra
		/// columns. Every column must be covered exactly once, otherwise TableColumnCountError is
		/// thrown.
		/// </summary>
		protected void SetupFieldDataForExistingObject(DataSet data, out DataField [] dataFields, out object [] fieldData)
		{
			// Setup information about the user defined fields.
			System.Collections.ArrayList fields = AllDBFields;

			dataFields = new DataField[data.Tables[0].Columns.Count];
			fieldData = new object[data.Tables[0].Columns.Count];

			// Setup information about the system fields.
			DataColumn [] sysCols = GetSysColumns();
			int counter = 0;

			foreach (DataColumn col in sysCols)
			{
				DataField df = this.setSystemDataField(data.Tables[0], col.ColumnName, GetOALTypeFromSystemType(col.DataType), col.MaxLength);
				if (df != null)
				{
					dataFields[counter] = df;
					object o = setFieldData(data.Tables[0].Rows[0], col.ColumnName);
					fieldData[counter] = o;
					counter++;
				}
			}

			// Get the primary field
			Guid primaryFldID = FortisTYPE!=null? fortisType.PrimaryField.ID: Guid.Empty;
			for (int dataSetCount = 0; dataSetCount < fields.Count; dataSetCount++)
			{
				Field field = (Field)fields[dataSetCount];
				string colName = field.ColumnViewName;
				DataField df = this.setUserDataField(data.Tables[0], colName, field, primaryFldID, true);
				if (df != null)
				{
					dataFields[counter] = df;
					fieldData[counter] = setFieldData(data.Tables[0].Rows[0], colName);
					counter++;
				}
			}

			// Add any additional columns, then check that every column of the table has been accounted for.
			DataColumn [] remainingCols = GetColumnData(data.Tables[0]);
			foreach (DataColumn col in remainingCols)
			{
				DataField df = this.setAdditionalDataField(data.Tables[0], col.ColumnName, GetOALTypeFromSystemType(col.DataType));
				if (df != null)
				{
					dataFields[counter] = df;
					object o = setFieldData(data.Tables[0].Rows[0], col.ColumnName);
					fieldData[counter] = o;
					counter++;
				}
			}

			if (counter != data.Tables[0].Columns.Count)
				throw new OALException(rsMgr.GetText("TableColumnCountError"));
		}

		/// <summary>
		/// Builds each field group present in the dataset. Each data row is the key followed by the
		/// field values. clearPrimaryKeyColumn sets every key to 0 so that the rows read as new.
		/// </summary>
		protected void SetupFieldGroupDataForExistingObject(DataSet data, bool clearPrimaryKeyColumn, out DataFieldGroup[] dataFieldGroups)
		{
			System.Collections.ArrayList fieldGroups = AllFieldGroups;
				
			// Determine how many tables in the dataset are from a field group.
			int numFieldGroups = 0;
			foreach(object fldGroup in fieldGroups)
			{
				if (data.Tables.Contains(((FieldGroup)fldGroup).TableName))
					numFieldGroups++;
			}
			dataFieldGroups = new DataFieldGroup[numFieldGroups];

			int counter = 0;
			foreach(object fldGroup in fieldGroups)
			{
				FieldGroup fg = (FieldGroup)fldGroup;
				if (data.Tables.Contains(fg.TableName))
				{
					// Setup the info for this field group fields.
					DataTable table = data.Tables[fg.TableName];
					dataFieldGroups[counter] = new DataFieldGroup();
					int numCols = table.Columns.Count;
					dataFieldGroups[counter].fieldGroupID = fg.FieldGroupID;
					dataFieldGroups[counter].fieldGroupName = fg.Name;
					int colsetCounter = 0;
					dataFieldGroups[counter].fieldGroupFields = new DataField[numCols];

					DataField fgcolinfo = this.setSystemDataField(table, this.FldGroupKeyColumn.ColumnName, GetOALTypeFromSystemType(this.FldGroupKeyColumn.DataType), this.FldGroupKeyColumn.MaxLength);
					if (fgcolinfo != null)
					{
						dataFieldGroups[counter].fieldGroupFields[colsetCounter] = fgcolinfo;
						colsetCounter++;
					}

					foreach (Field field in fg.Fields)
					{
						DataField colinfo = this.setUserDataField(table, field.ColumnName, field, Guid.Empty, true);
						if (colinfo != null)
						{
							dataFieldGroups[counter].fieldGroupFields[colsetCounter] = colinfo;
							colsetCounter++;
						}
					}

					if (colsetCounter != numCols)
						throw new OALException(rsMgr.GetText("TableFGColumnCountError"));

					// Setup actual field group data.
					dataFieldGroups[counter].fieldGroupData = new object[table.Rows.Count][];
					int rowtab = 0;
					foreach(DataRow row in table.Rows)
					{
						dataFieldGroups[counter].fieldGroupData[rowtab] = new object[fg.Fields.Length+1];	// FieldGroupID plus the field data.
						object o;
						if (!clearPrimaryKeyColumn)
							o = row[FldGroupKeyColumnName];
						else o = 0;
						dataFieldGroups[counter].fieldGroupData[rowtab][0] = o;
						colsetCounter = 1;
						foreach (Field field in fg.Fields)
						{
							if (table.Columns.Contains(field.ColumnName))
							{
								dataFieldGroups[counter].fieldGroupData[rowtab][colsetCounter] = setFieldData(row, field.ColumnName);
								colsetCounter++;
							}
						}
						rowtab++;
					}

					counter++;
				}
			}

			if (counter != numFieldGroups)
				throw new OALException(rsMgr.GetText("TableCountError"));
		}

		public FortisBlue.Server.DataContracts.DataOutput GetData()
		{
			DataSet dataset = this.Data;

			FortisBlue.Server.DataContracts.DataOutput info = new FortisBlue.Server.DataContracts.DataOutput();
			info.typeID = this.TypeID;
			info.timestamp = this.Timestamp;
			info.typeName = this.TypeName;
			info.usersEffPerms = new FortisBlue.Server.DataContracts.ACLPerms();
			info.usersEffPerms = this.ACLPermissions;

			this.SetupFieldDataForExistingObject(dataset, out info.dataFields, out info.fieldData);
			info.docInfo = this.GetDocInfo(); 
			this.SetupFieldGroupDataForExistingObject(dataset, false, out info.dataFieldGroups);
			this.SetupNonElectronicData(dataset, out info.dataNonElectronic);
			info.nestedPickLists = this.setNestedPicklists(info);
			info.cacheTime = this.TimeAdded;
			return info;
		}

		private string [] setNestedPicklists(FortisBlue.Server.DataContracts.DataOutput dataoutput)
		{
			// Build the list of nested picklists from the data output
			ArrayList ids = new ArrayList();

			if (dataoutput.dataFields != null)
				foreach (FortisBlue.Server.DataContracts.DataField field in dataoutput.dataFields)
					if (field.picklistID_IsNested)
						ids.Add(field.pickListID);

			if (dataoutput.dataFieldGroups != null)
				foreach (FortisBlue.Server.DataContracts.DataFieldGroup fieldGroup in dataoutput.dataFieldGroups)
					if (fieldGroup.fieldGroupFields != null)
						foreach (FortisBlue.Server.DataContracts.DataField field in fieldGroup.fieldGroupFields)
							if (field.picklistID_IsNested)
								ids.Add(field.pickListID);

			if (ids.Count == 0)
				return null;

			Guid[] tempArray = new Guid[ids.Count];
			for (int i = 0; i < ids.Count; i++)
			{
				tempArray[i] = (Guid)ids[i];
			}

			// Get the nested automatic/manual composition
			NestedPicklist np = NestedPickListFactory.GetFactory().GetNestedPickList(DB, Guid.Empty);
			Guid [] allnp = np.GetNestedIDs(tempArray);

			string [] result = new string[allnp.Length];
			int counter = 0;
			foreach (Guid id in allnp)
				result[counter++] = id.ToString("D");

			return result;
		}

		/// <summary>
		/// Returns a copy, so stripping columns for this user never changes the cached objectData.
		/// The order matters: columns are removed for view permission, then properties are set,
		/// then extra columns are added, and only then are server-only columns removed.
		/// </summary>
		private DataSet getData()
		{
			if (objectData == null || objectData.Tables.Count == 0)
			{
				if (this is Document)
					throw new OALSafeException(rsMgr.GetText("DocNotFound"));
				else
					throw new OALSafeException(rsMgr.GetText("FolderNotFound"));
			}

			if (HasPermission(ACL.Permission.View) == false
				|| (FortisTYPE != null && FortisTYPE.HasPermission(ACL.Permission.View) == false))
				throw new OALSafeException(rsMgr.GetText("NoViewPerm"));

			DataSet dataSet = objectData.Copy();
            
			// Only delete columns if this is a Document or folder object
			// The base Object class is used for packets, and tasks, and such ... leave it at the default
			if ( FortisTYPE != null )
			{
				// Delete the columns the user does not have view permission for.
				this.DeleteNotViewableUserColumns(dataSet, fortisType);

				this.SetColumnProperties(dataSet, fortisType);

				FortisObjectType objectType = (this.ObjectType == DORLERIAObjectType.Folder? FortisObjectType.Folder: FortisObjectType.Document);
				this.AddColumnData(dataSet, fortisType.Name, objectType);

				// Remove system columns which are not exposed to the client
				this.DeleteSystemColumnNotNeeded(dataSet, fortisType);
			}

			return dataSet;
		}

		/// <summary>
		/// Returns null by default, so FldGroupKeyColumnName is "" until a subclass supplies the
		/// column.
		/// </summary>
		internal virtual DataColumn getFldGroupKeyColumn()
		{
			return null;
		}

		internal virtual void CreateFieldGroupTable(FieldGroup fieldGroup, bool dropIfExists)
		{			
		}

		internal virtual void GetFieldGroupData(DataSet dataSet)
		{
		}

		protected virtual DataColumn[] GetColumnData(DataTable table)
		{
			return new DataColumn[0];
		}

		protected virtual DocumentInfo GetDocInfo()
		{
			return null;
		}

		internal virtual void SetupNonElectronicData(DataSet data, out FortisBlue.Server.DataContracts.NonElectronicDocs [] dataNonElectronic)
		{
			dataNonElectronic = null;
		}

		/// <summary>
		/// Dropped and recreates the view of the type.
		/// </summary>
		internal virtual void ReCreateView(FortisType type)
		{
			if (this.ObjectExists(type.ViewName, false))
				this.DropView(type.ViewName);
			this.CreateView(type);
		}

		internal override bool IsObjectCurrent()
		{
			if (fortisType != null)
				return base.IsObjectCurrent() && fortisType.IsObjectCurrent();
			return base.IsObjectCurrent();
		}

		protected bool CreatePath(string path)
		{
			try
			{
				if (Directory.Exists(path) == false)
					Directory.CreateDirectory(path);
				return true;
			}
			catch (Exception e)
			{
				LogManager.LogError(e);
				return false;
			}
		}

		protected bool CreateWriteablePath(string path)
		{
			try
			{
				// This will throw an exception of the user does not have create permission.
				Directory.CreateDirectory(path);
				
				// Check write permissions.
				string filename;
				// Confirms the path can be written to by creating and deleting a scratch file. Any
				// failure is logged and returns false.
				if (path.EndsWith(@"\"))
					filename = path + "$temp$.tmp";
				else
					filename = path + @"\" + "$temp$.tmp";
				FileStream fs = File.Create(filename);
				fs.Close();
				File.Delete(filename);
				return true;
			}
			catch (Exception e)
			{
				LogManager.LogError(e);
				return false;
			}
		}
		
		protected string ColumnType(string fieldDataType)
		{
			switch (fieldDataType)
			{
				// Types without a match fall back to string, which includes Character and Unicode
				// Character.
				case "Date":	// deprecated, but must use DateTime
				case "Date/Time":
					return "System.DateTime";
				case "Currency":
				case "Decimal":
					return "System.Decimal";
				case "ID":
					return "System.Guid";
				case "Integer":
					return "System.Int32";
				case "Real Number":
					return "System.Double";
				case "Short Integer":
					return "System.Int16";
				default:
					return "System.String";
			}
		}

		/// <summary>
		/// Creates the type both in the database (if it did not already exist) and in the cached data (if it was not already cached).
		/// Also create a view for the type.
		/// </summary>
		protected void CreateType(FortisType type)
		{
			// A shared mutex with a 10 second wait serializes creation, so two requests cannot
			// both create the same table or view. Each existence check is repeated inside the
			// lock.
			if (type.TypeTableExists == false)
			{
				// Timeout is lengthened because this code will need to wait a long time if the type will be created
				if (createType.WaitOne(10000, false))
				{
					try
					{
						bool created = false;

						if (this.ObjectExists(type.TableName, false) == false)
						{
							// Create the table.
							this.CreateTypeTable(type);

							// Create the field group tables.
							foreach (FieldGroup fieldGroup in type.AllFieldGroups)
								this.CreateFieldGroupTable(fieldGroup, true);
							created = true;
						}

						// Make sure the cache is correct.
						type.TypeTableExists = true;

						if (this.ObjectExists(type.ViewName, false) == false)
						{
							// Create the view.
							this.CreateView(type);
							created = true;
						}

						// Make sure the cache is correct.
						if (type.ViewExists == false)
							type.ViewExists = true;

						// The type timestamp changes only when something was actually created,
						// which keeps other cached copies from being invalidated needlessly.
						if (created)
						{
							type.UpdateTimestamp(new Guid[]{type.ID});
						}
					}
					finally
					{
						createType.ReleaseMutex();
					}
				}
				else
				{
					throw new OALException("Timeout waiting to check type existence.");
				}
			}
		}

		/// <summary>
		/// Creates the datable for the type data.
		/// </summary>
		protected DataTable CreateTypeTableRow(FortisType type, Guid id, DataIndex dataIndex, string[] filePaths, bool isWorkingVersion = false)
		{
			DataTable table = new DataTable(this.TypeTableName);
			table.Columns.Add(this.ObjectIDColumn.ColumnName, Type.GetType("System.Guid"));

			// Get the fields
			ArrayList fields = type.AllFields;

			// Add columns for every system field and every user field the user has set permissions for.
			int numFields = fields.Count;

			for (int loop = 0; loop < numFields; loop++)
			{
				Field field = (Field)fields[loop];
				if(field.IsSystemEntered)	// Not client modifiable
					table.Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
				else
				{
					// dataIndex == null occurs at packet creation, it defaults the fieldGroup fields to null
					// This allows the object to be in a valid set state.
					if(dataIndex != null && dataIndex.dataFields != null)
					{
						if (isWorkingVersion || field.HasPermission(ACL.Permission.Set))
						{
							bool wasSupplied = false;
							for (int fieldGroupCount = 0; fieldGroupCount < dataIndex.dataFields.Length; fieldGroupCount++)
							{
								DataField fieldInfo = dataIndex.dataFields[fieldGroupCount];

								if (fieldInfo.fieldID == field.ID)
								{
									table.Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
									wasSupplied = true;
									break;
								}
							}
							if (!wasSupplied && field.Required)
								throw new OALException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
						}
					}
				}
			}
			// At this point we have all the columns finished

			Hashtable dataFields;
			if(dataIndex != null && dataIndex.dataFields != null && dataIndex.fieldData != null)
			{
				DataField[] tmp = dataIndex.dataFields;
				dataFields = new Hashtable(tmp.Length);

				int i = 0;
				foreach (DataField df in tmp)
				{
					// Entries without a field ID, such as system columns, are skipped, and i stays
					// aligned with fieldData.
					if (df.fieldID != Guid.Empty && i < dataIndex.fieldData.Length)
					{
						object data = dataIndex.fieldData[i];
						dataFields.Add(df.fieldID, data);
					}
					i++;
				}
			}
			else
			{
				dataFields = null;
			}

			// Put the data into the columns
			object [] items = new object[table.Columns.Count];
			int numItems = 0;
			items[numItems] = new object();
			items[numItems++] = id;

			ArrayList nestedIDs = new ArrayList(); // possible nested pick list ids in this type
			ArrayList nestedPicklistIDs = new ArrayList();
			ArrayList nestedPicklistValues = new ArrayList();

			for (int loop = 0; loop < numFields; loop++)
			{
				Field field = (Field)fields[loop];
				if (table.Columns.Contains(field.ColumnName))
				{
					items[numItems] = new object();
					object userData = dataFields!=null? dataFields[field.ID]: null;
					// Special Case: Date Originated
					if (field.InputSource == "Date Originated")
						if (isWorkingVersion == true)
							userData = ObjectDateCreated;
					object v = SetFieldData(userData, field, false, filePaths, isWorkingVersion);

					if (field.NestedPicklistID != Guid.Empty)
					{
						nestedIDs.Add(field.NestedID);
						nestedPicklistIDs.Add(field.NestedPicklistID);
						nestedPicklistValues.Add(v != null? (v == System.DBNull.Value? "": (string)v): string.Empty);
					}

					items[numItems++] = (v != null? v: System.DBNull.Value);
				}
			}

			if (!validateNestedPicklistData(nestedIDs, nestedPicklistIDs, nestedPicklistValues))
			{
				throw new OALException(rsMgr.GetText("InvalidNestedPicklistItem"));
			}

			// Insert these values into the table.
			table.Rows.Add(items);
			return table;
		}

		/// <summary>
		/// Creates data tables for the type's field group data.
		/// </summary>
		protected DataTable[] CreateFieldGroupsTables(FortisType type, DataColumn fgIDColumn, Guid id, DataIndex dataIndex, bool isWorkingVersion = false)
		{
			// Get the field groups
			ArrayList fieldGroups = type.AllFieldGroups;
			fieldGroupWorkingVersion = isWorkingVersion;

			DataTable[] tables = new DataTable[fieldGroups.Count];
			// Create tables for each fieldgroup.
			for (int loop = 0; loop < fieldGroups.Count; loop++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroups[loop];

				// find user supplied fieldgroup which is associated with this fieldgroup
				DataFieldGroup fgInstance = null;
				if(dataIndex != null && dataIndex.dataFieldGroups != null)
				{
					for (int counter = 0; counter < dataIndex.dataFieldGroups.Length; counter++)
					{
						if (fieldGroup.FieldGroupID == dataIndex.dataFieldGroups[counter].fieldGroupID)
						{
							fgInstance = dataIndex.dataFieldGroups[counter];
							break;
						}
					}
				}

				tables[loop] = new DataTable(fieldGroup.TableName);

				// system and user supplied fld group fields
				tables[loop].Columns.Add(this.FldGroupKeyColumnName, System.Type.GetType("System.Int32"));
				tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrement = true;
				tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrementSeed = 1;
				tables[loop].Columns[this.FldGroupKeyColumnName].AutoIncrementStep = 1;
				tables[loop].Columns[FldGroupKeyColumnName].Unique = true;
				tables[loop].PrimaryKey = new DataColumn[]{tables[loop].Columns[FldGroupKeyColumnName]};
				tables[loop].Columns.Add(fgIDColumn.ColumnName, Type.GetType("System.Guid"));

				foreach(Field field in fieldGroup.Fields)
				{
					if (field.IsSystemEntered)	// not supplied by user
						tables[loop].Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
					else
					{
						if (fgInstance != null && fgInstance.fieldGroupFields != null)
						{
							if (isWorkingVersion || field.HasPermission(ACL.Permission.Set))
							{
								bool found = false;
								for (int iFG = 0; iFG < fgInstance.fieldGroupFields.Length; iFG++)
								{
									DataField fgField = fgInstance.fieldGroupFields[iFG];

									if (fgField.fieldID == field.ID)
									{
										tables[loop].Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
										found = true;
									}
								}

								if (!found && field.Required)
									throw new OALException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
							}
						}
					}
				}

				// Loop through all field group columns and insert data into them.
				foreach(Field field in fieldGroup.Fields)
				{
					if (tables[loop].Columns.Contains(field.ColumnName))
					{
						string colName = field.ColumnName;

						// Keep track of fields modified for use in Audit trail
						ArrayList auditAttributeNames = new ArrayList();
						ArrayList auditAttributeValues = new ArrayList();
						ArrayList auditAttributePreviousValues = new ArrayList();

						this.setFieldGroupData(tables[loop], fieldGroup, fgInstance != null ? (object[][])fgInstance.fieldGroupData : null, field, colName, false, ref auditAttributeNames, ref auditAttributeValues, ref auditAttributePreviousValues);
					}
				}

				// Assign the objectID field to each row (assumes the rows are in the correct order in the array).
				foreach (DataRow row in tables[loop].Rows)
					row[fgIDColumn.ColumnName] = id;
			}
			return tables;
		}

		// Updates any system-entered values in the database.
		// Does not perform a error checking if the type/field group have picklists -- User Interface must ensure each field does not hav a picklist
		private DataColumn[] createSEUpdateTable(DataTable table, ArrayList fieldList, DataColumn idColumn, Guid id, bool documentModifyOnly, bool indexFileAdditionOnly, bool indexContinuation, string[] filePaths)
		{
			table.Columns.Add(idColumn.ColumnName, Type.GetType("System.Guid"));
			int fieldCount = fieldList.Count;
			int actualFieldCount = 0;
			for (int loop = 0; loop < fieldCount; loop++)
			{
				// Only create columns for the update of the appropriate set of fields
				Field field = (Field)fieldList[loop];
				if (this.haveSystemEnteredFieldData(field, documentModifyOnly, indexFileAdditionOnly))
				{
					table.Columns.Add(field.ColumnName, Type.GetType(ColumnType(field.DataType)));
					actualFieldCount++;
				}
			}

			if (actualFieldCount == 0)
				return null;

			DataRow row = table.NewRow();
			ArrayList updateColumns = new ArrayList(table.Columns.Count);
			row[idColumn.ColumnName] = id;
			table.Rows.Add(row);
			// AcceptChanges marks the row as unchanged, so the field values set afterwards show up
			// as modifications and the row is sent as an update rather than an insert.
			table.AcceptChanges();

			for (int loop = 0; loop < fieldCount; loop++)
			{
				// Only create columns for those fields which have system input
				Field field = (Field)fieldList[loop];
				if (table.Columns.Contains(field.ColumnName))
				{
					// When indexContinuation is false, the call is treated as an update, so
					// creation values such as Creator return null and are left out.
					object modifiedData = this.SetFieldData(null, field, !indexContinuation, filePaths);
					if (modifiedData != null)
					{
						updateColumns.Add(field.ColumnName);
						row[field.ColumnName] = modifiedData;
					}
				}
			}

			DataColumn[] colArray = new DataColumn[updateColumns.Count];
			for (int counter = 0; counter < updateColumns.Count; counter++)
			{
				colArray[counter] = new DataColumn((string)updateColumns[counter]);
			}
			return colArray;
		}

		/// <summary>
		/// Returns 0 when there is nothing to update, 1 when exactly one record changed, and -1
		/// otherwise.
		/// </summary>
		protected int UpdateSystemEnteredFields(FortisType type, Guid id, bool documentModifyOnly, bool indexFileAdditionOnly, bool indexContinuation, string[] filePaths = null)
		{
			DataTable table = new DataTable(this.TypeTableName);
			ArrayList fields = type.AllFields;

			DataColumn[] columns = this.createSEUpdateTable(table, fields, this.ObjectIDColumn, id, documentModifyOnly, indexFileAdditionOnly, indexContinuation, filePaths);

			if (columns != null)
			{
				DataTable[] tables = new DataTable[]{table};
				string[] tableNames = new string[]{table.TableName};
				DataColumn [] keys = new DataColumn[]{this.ObjectIDColumn};
				int result = UpdateDataTableRecords(tables, tableNames, columns, keys)[0];
				if (result == 1)
					return 1;
				return -1;
			}
			return 0;
		}

		protected int[] UpdateSystemEnteredFieldGroupFields(FortisType type, DataColumn fgIDColumn, Guid id, bool documentModifyOnly, bool indexFileAdditionOnly, bool indexContinuation)
		{
			ArrayList fieldGroups = type.AllFieldGroups;
			int[] result = new int[fieldGroups.Count];
			DataTable [] tables = new DataTable[fieldGroups.Count];
			for (int loop = 0; loop < fieldGroups.Count; loop++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroups[loop];

				// Create a temporary table for the System Entered fields to allow the filter process to be used
				tables[loop] = new DataTable(fieldGroup.TableName);
				tables[loop].Columns.Add(FldGroupKeyColumnName, System.Type.GetType("System.Int32"));
				tables[loop].Columns[FldGroupKeyColumnName].AutoIncrement = true;
				tables[loop].Columns[FldGroupKeyColumnName].AutoIncrementSeed = 1;
				tables[loop].Columns[FldGroupKeyColumnName].AutoIncrementStep = 1;
				tables[loop].Columns[FldGroupKeyColumnName].Unique = true;
				tables[loop].PrimaryKey = new DataColumn[]{tables[loop].Columns[FldGroupKeyColumnName]};

				ArrayList fields = new ArrayList(fieldGroup.Fields.Length);
				foreach (Field field in fieldGroup.Fields)
					fields.Add(field);

				// The update is keyed on fgIDColumn, which holds the object id. Every row of the
				// field group for this object gets the same system values.
				DataColumn[] columns = this.createSEUpdateTable(tables[loop], fields, fgIDColumn, id, documentModifyOnly, indexFileAdditionOnly, indexContinuation, null);
				if (columns != null)
				{
					result[loop] = UpdateDataTableRecords(new DataTable[] {tables[loop]}, new string[] {tables[loop].TableName }, columns, new DataColumn[] {fgIDColumn})[0];
				}
			}
			return result;
		}

		protected bool HaveSystemEnteredData(bool documentModifyOnly, bool indexFileAdditionOnly)
		{
			// Check the fields of the type.
			ArrayList fields = this.AllDBFields;
			int fieldsCount = fields.Count;
			for (int loop = 0; loop < fieldsCount; loop++)
			{
				Field field = (Field)fields[loop];

				if (field.IsSystemEntered)
					if (this.haveSystemEnteredFieldData(field, documentModifyOnly, indexFileAdditionOnly))
						return true;
			}

			// Check the fields of the field groups.
			ArrayList fieldGroups = this.AllFieldGroups;

			for (int loop = 0; loop < fieldGroups.Count; loop++)
			{
				FieldGroup fieldGroup = (FieldGroup)fieldGroups[loop];
				foreach (Field field in fieldGroup.Fields)
					if (field.IsSystemEntered)
						if (this.haveSystemEnteredFieldData(field, documentModifyOnly, indexFileAdditionOnly))
							return true;
			}
			return false;
		}
		
		/// <summary>
		/// indexFileAdditionOnly takes precedence over documentModifyOnly. When it is set, only
		/// Document Page Count is refreshed. When neither flag is set, every system-entered field
		/// is refreshed.
		/// </summary>
		private bool haveSystemEnteredFieldData(Field field, bool documentModifyOnly, bool indexFileAdditionOnly)
		{
			if (field == null || field.IsSystemEntered == false)
				return false;
			if (indexFileAdditionOnly)
			{
				// No "Date Modified" fields are present in these requests
				if (field.InputSource == "Document Page Count")
					return true;
				return false;
			}

			if (documentModifyOnly)
			{
				if (field.InputSource == "Document Page Count" || field.InputSource == "Date Modified"
					|| field.InputSource == "Last Modified By")
					return true;
				return false;
			}
			return true;
		}

		private object GetSystemValue(Field field, bool inUpdate, string[] filePaths)
		{
			if (field == null || field.IsSystemEntered == false)
				return null;

			// We do not want to clobber the session from the originating client with all 0's when they are absent
			if (inUpdate)
			{
				switch (field.InputSource)
				{
					case "Date Originated":
					case "Date Created":
					case "Creator":
						return null;
				}
			}
			switch (field.InputSource)
			{
				case "Date Originated":
				case "Date Created":
					return DateTime.UtcNow;
				case "Date Modified":
					return DateTime.UtcNow;
				case "Creator":
					// This check repeats the inUpdate case above and can only be reached when
					// inUpdate is false.
					if (inUpdate)
						return null;
					else if (DB.User.ID == Guid.Empty)
						return "System";
					else
						return DB.User.FriendlyName;
				case "Last Modified By":
					if (DB.User.ID == Guid.Empty)
						return "System";
					else
						return DB.User.FriendlyName;
				case "Document Description":
					return this.Description;
				case "Document Page Count":
					if (this is Document)
						return ((Document)this).PageCount;
					else
						return 0;		// Default to zero for non-Document objects.

				case "Office - Application Name":
				case "Office - Category":
				case "Office - Character Count":
				case "Office - Character Count With Spaces":
				case "Office - Comments":
				case "Office - Company":
				case "Office - Date Created":
				case "Office - Date Last Printed":
				case "Office - Date Last Saved":
				case "Office - Hidden Slide Count":
				case "Office - Keywords":
				case "Office - Last Saved By":
				case "Office - Line Count":
				case "Office - Manager":
				case "Office - Author":
				case "Office - Multimedia Clip Count":
				case "Office - Note Count":
				case "Office - Page Count":
				case "Office - Paragraph Count":
				case "Office - Presentation Format":
				case "Office - Revision Number":
				case "Office - Shared Document":
				case "Office - Slide Count":
				case "Office - Subject":
				case "Office - Template":
				case "Office - Title":
				case "Office - Total Edit Time":
				case "Office - Version":
				case "Office - Word Count":
				case "MSG - From Name":
				case "MSG - From Email":
				case "MSG - Reply To":
				case "MSG - Date Received":
				case "MSG - Importance":
				case "MSG - Received By Name":
				case "MSG - Sent On":
				case "MSG - Conversation Topic":
				case "MSG - Recipients: To":
				case "MSG - Recipients: CC":
				case "MSG - Recipients: BCC":
				case "MSG - Recipients: All":
				case "PDF - Creator":
				case "PDF - Producer":
					return GetMetaDataProperty(filePaths,field);
				// Any other input source must parse as a Guid that names a user query. The query
				// result becomes the value, and a non-Guid source raises GVInputSourceError.
				default:
					Guid userQueryID;
					try
					{
						userQueryID = new Guid(field.InputSource);
					}
					catch (Exception) // Should not be possible
					{
						throw new OALException(String.Format(rsMgr.GetText("GVInputSourceError"), field.Name));
					}

					// This can throw an exception itself.
					ResolveVariable resvar = ResolveVariableFactory.GetFactory().GetResolveVariable(DB);
					return resvar.ResolveQueryID(this, userQueryID, 0);
			}
		}

		/// <summary>
		/// Each path is tried in order and the first file that has the property wins. Files that
		/// fail to load are skipped silently, and null is returned when no path is given or none
		/// yields the property.
		/// </summary>
		private object GetMetaDataProperty(string[] filePaths, Field field)
		{
			// Library code is currently fine-tuned to providing only one filepath
			// and invoking this method multiple times.  If you extend the line
			// to search through multiple filepaths in this method, your performance
			// will suffer dramatically.

			if(filePaths == null)
				return null;

			// need the input source
			string propertyToRetrieve = field.InputSource;
			for(int filePathLoop = 0; filePathLoop < filePaths.Length; filePathLoop++)
			{
				// try catch block is here incase we have a bad file path that causes the FileMetaData
				// file loader component to fail, just continue on if there is an error, do not pass the
				// exception up to the calling program
				try
				{
					string tmpReturnedProperty = null;
					FileMetaData fileInfo = new FileMetaData(filePaths[filePathLoop], null);
					if(fileInfo.Properties.TryGetValue(propertyToRetrieve,out tmpReturnedProperty))
					{
						return CastStringProperty(tmpReturnedProperty,field.DataType);
					}
				}
				catch{}
			}
			return null;
		}

		/// <summary>
		/// Short Integer is parsed as Int32 too, so a value outside Int16 range is only caught when
		/// it is stored in the column. Any parse failure here is swallowed by the catch in
		/// GetMetaDataProperty.
		/// </summary>
		private object CastStringProperty(string returnedProperty, string type)
		{
			switch(type)
			{
				//converts the string returned by the Microsoft Interop component to the specified type if possible
				case "Integer":
				case "Short Integer":
					return Int32.Parse(returnedProperty);
				case "Date":
				case "Date/Time":
					return DateTime.ParseExact(returnedProperty,
						new string[]{"MM/dd/yyyy hh:mm:ss tt",//outputformat of FileMetaData
									  "s",//sortable
									  "M/d/yyyy h:mm:ss tt"},//outputformatmask of FileMetaData's Microsoft Interop
						null,
						DateTimeStyles.None);
				case "Character":
				case "Unicode Character":
				default:
					return returnedProperty;
			}
		}

		protected internal DateTime ParseDateTime(object userData, Field field)
		{
			// This will throw an exception if the data is not valid.
			DateTime dt;
			// The type is compared exactly, so a subclass or boxed type never takes the fast path.
			// Any other input is parsed with the current culture.
			if(userData.GetType()==typeof(DateTime))
				dt = (DateTime)userData;
			else
			{
				try
				{
					dt = DateTime.Parse(userData.ToString(), DateTimeFormatInfo.CurrentInfo);
				}
				catch (FormatException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataFormatError"), field.Name), e);
				}
				catch (OverflowException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataOverflowError"), field.Name), e);
				}
			}

			if (field.UseMinMax)
				if (dt > field.MaxDate || dt < field.MinDate)
					throw new OALSafeException(String.Format(rsMgr.GetText("FldNameOutOfRng"), field.Name));
			return dt;
		}

		protected internal int ParseInt(object userData, Field field)
		{
			// This will throw an exception if the data is not valid.
			int i;
			if(userData.GetType()==typeof(int))
				i = (int)userData;
			else if(userData.GetType()==typeof(short))
				i = (short)userData;
			else
			{
				try
				{
					// The string is first converted with Convert.ToInt32 and then re-parsed. The
					// round trip means stripped input such as "1,234" must already be a plain
					// integer string for Convert to accept it.
					userData = Convert.ToInt32(RemoveDecorations(userData.ToString()));
					i = Int32.Parse(userData.ToString(), NumberStyles.AllowLeadingWhite |
						NumberStyles.AllowTrailingWhite |
						NumberStyles.AllowLeadingSign |
						NumberStyles.AllowThousands);
				}
				catch (FormatException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataFormatError"), field.Name), e);
				}
				catch (OverflowException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataOverflowError"), field.Name), e);
				}
			}

			// For integer fields the MinSize/MaxSize limits act as value bounds, not as length
			// bounds.
			if (field.UseMinMax)
				if (i > field.MaxSize || i < field.MinSize)
					throw new OALSafeException(String.Format(rsMgr.GetText("FldNameOutOfRng"), field.Name));
			return i;
		}

		protected internal double ParseDouble(object userData, Field field)
		{
			// This will throw an exception if the data is not valid.
			double d;
			if(userData.GetType()==typeof(double))
				d = (double)userData;
			else
			{
				try
				{
					d = Double.Parse(RemoveDecorations(userData.ToString()), NumberStyles.AllowLeadingWhite |
						NumberStyles.AllowTrailingWhite |
						NumberStyles.AllowLeadingSign |
						NumberStyles.AllowDecimalPoint |
						NumberStyles.AllowThousands |
						NumberStyles.AllowExponent);
				}
				catch (FormatException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataFormatError"), field.Name), e);
				}
				catch (OverflowException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataOverflowError"), field.Name), e);
				}
			}

			if (field.UseMinMax)
				if (d > field.MaxReal || d < field.MinReal)
					throw new OALSafeException(String.Format(rsMgr.GetText("FldNameOutOfRng"), field.Name));
			return d;
		}

		/// <summary>
		/// Removes every character except digits, E/e, '+' and the current culture's negative sign,
		/// decimal separator and group separator. For example, "$1,234.50" becomes "1,234.50".
		/// </summary>
		private string RemoveDecorations(string orig)
		{
			Regex regex = new Regex(@"[^0-9Ee+\"+NumberFormatInfo.CurrentInfo.NegativeSign+@"\"+NumberFormatInfo.CurrentInfo.NumberDecimalSeparator+@"\"+NumberFormatInfo.CurrentInfo.NumberGroupSeparator+"]");
			return regex.Replace(orig, "");
		}

		protected internal decimal ParseDecimal(object userData, Field field)
		{
			// This will throw an exception if the data is not valid.
			decimal d;
			// The range check compares the value as a double against MaxReal/MinReal. Decimal and
			// currency fields share those limits with real-number fields.
			double y;
			if(userData.GetType()==typeof(decimal))
			{
				d = (decimal)userData;
				y = Decimal.ToDouble(d);
			}
			else
			{
				try
				{
					d = Decimal.Parse(RemoveDecorations(userData.ToString()), NumberStyles.Currency);
					y = Decimal.ToDouble(d);
				}
				catch (FormatException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataFormatError"), field.Name), e);
				}
				catch (OverflowException e)
				{
					throw new OALException(String.Format(rsMgr.GetText("DataOverflowError"), field.Name), e);
				}
			}

			if (field.UseMinMax)
				if (y > field.MaxReal || y < field.MinReal)
					throw new OALSafeException(String.Format(rsMgr.GetText("FldNameOutOfRng"), field.Name));
			return d;
		}

		/// <summary>
		/// System-entered fields ignore caller data unless overrideSystemEnteredData is set and a
		/// non-empty value was given; the one exception is Date Originated on a working version,
		/// which falls through to normal parsing so the supplied date is kept.
		/// </summary>
		protected object SetFieldData(object userData, Field field, bool isUpdate, string[] filePaths, bool isWorkingVersion = false)
		{
			// Special Case: Date Originated
			if (field.InputSource != "Date Originated" || isWorkingVersion == false)
			if (field.IsSystemEntered)
			{
				if (overrideSystemEnteredData == false || userData == null || userData.ToString() == "")
					return this.GetSystemValue(field, isUpdate, filePaths);
			}
			// A single space counts as empty, the same as null or "". Optional fields and working
			// versions store DBNull; a required field throws, with an update or index message
			// depending on isUpdate.
			if (userData == null || userData.ToString() == "" || userData.ToString() == " ")
			{
				if (field.Required == false || isWorkingVersion == true)
					return System.DBNull.Value;
				if (isUpdate)
					throw new OALSafeException(String.Format(rsMgr.GetText("UpdateErrorReqdField"), field.Name));
				else
					throw new OALSafeException(String.Format(rsMgr.GetText("IndexErrorReqdField"), field.Name));
			}
			switch (field.DataType)
			{
				case "Integer":
				case "Short Integer":
					return this.ParseInt(userData, field);
				case "Decimal":
				case "Currency":
					return this.ParseDecimal(userData, field);
				case "Real Number":
					return this.ParseDouble(userData, field);
				case "Date":
				case "Date/Time":
					return this.ParseDateTime(userData, field);
				case "Character":
				case "Unicode Character":
					string userString = userData.ToString();
					if (isWorkingVersion == false)
					{
						if (field.UseMinMax)
						{
							if (userString.Length < field.MinSize)
								throw new OALSafeException(String.Format(rsMgr.GetText("FldNameUnderMinSize"), field.Name));
							if (userString.Length > field.MaxSize)
								throw new OALSafeException(String.Format(rsMgr.GetText("FldNameOvrMaxSize"), field.Name));
						}
						// Only plain pick lists are checked here. Nested pick list values are
						// checked together later by validateNestedPicklistData, because one value
						// is valid only in the context of the others in its chain.
						if (field.HasPicklist && (field.NestedPicklistID == Guid.Empty) && field.PicklistObject != null)
						{
							string congruentPicklistValue;
							if (!field.PicklistObject.ValidatePicklistValue(userString, out congruentPicklistValue, false))
								throw new OALSafeException(String.Format(rsMgr.GetText("FldNameInvalidPicklistItem"), field.Name));
							// The stored value is the pick list's own spelling, so "abc" entered
							// against the item "ABC" is saved as "ABC".
							userString = congruentPicklistValue;
						}
					}
					return userString;
				default:
					throw new OALException(String.Format(rsMgr.GetText("InvalidFieldType"), field.Name));
			}
		}

		protected void createIndexes(ArrayList allFields, DataColumn[] colArray, int columnOffset, string tablename)
		{
			// Check to see if we need to build any indexes
			int indexCount = 0;
			int numDataFields = allFields.Count;
			for (int loop = 0; loop < numDataFields; loop++)
			{
				Field field = (Field)allFields[loop];
				if (field.QuickFind || field.Unique)
					indexCount++;
			}

			DataColumn[] indexColumns = new DataColumn[indexCount];
			int iccounter = 0;
			for (int loop = 0; loop < allFields.Count; loop++)
			{
				Field field = (Field)allFields[loop];
				if (field.QuickFind || field.Unique)
				{
					// colArray is laid out in field order starting at columnOffset, so the field
					// at index loop maps to column loop + columnOffset.
					indexColumns[iccounter] = colArray[loop + columnOffset];
					iccounter++;
					if (iccounter == indexCount)
						break;
				}
			}

			if (indexCount > 0)
				CreateTableIndices(tablename, indexColumns);
		}

		internal void HideSystemColumns(DataTable table)
		{
			// Hide appropriate system fields from the client.
			DataColumn[] sysCols = this.GetSysColumns();
			foreach (DataColumn col in sysCols)
			{
				if (this.HideSystemColumn(col.ColumnName))
				{
					if (table.Columns.Contains(col.ColumnName))
					{
						// Hide this column in the UI.
						DataColumn dbCol = table.Columns[col.ColumnName];
						if (dbCol.ExtendedProperties.Contains("Hidden"))
							dbCol.ExtendedProperties["Hidden"] = true;
						else
							dbCol.ExtendedProperties.Add("Hidden", true);
					}
				}
			}
		}

		/// <summary>
		/// Modify permission decides whether the column is read-only and View permission decides
		/// whether it is hidden. The format properties are added, not replaced, so calling this
		/// twice on the same column throws.
		/// </summary>
		private void setColumnProperties(DataTable table, Field field, string fieldName)
		{
			bool modReadOnly = !field.HasPermission(ACL.Permission.Modify);
			bool viewHide = !field.HasPermission(ACL.Permission.View);

			// Setup column as read-only and hidden if needed.
			DataColumn col = table.Columns[fieldName];

			// Setup UI display information.
			col.Caption = field.Name;

			col.ExtendedProperties.Add(STROUTPUTFORMATID, field.OutputFormatID);
			col.ExtendedProperties.Add(STROUTPUTFORMATMASK, field.OutputFormatMask);
			col.ExtendedProperties.Add(STRINPUTFORMATID, field.InputFormatID);
			col.ExtendedProperties.Add(STRINPUTFORMATMASK, field.InputFormatMask);

			col.ExtendedProperties.Add("FortisDataType", field.DataType);

			if (modReadOnly)
				col.ReadOnly = true;
			else
				col.ReadOnly = false;
			if (viewHide)
			{
				if (col.ExtendedProperties.Contains("Hidden"))
					col.ExtendedProperties["Hidden"] = true;
				else
					col.ExtendedProperties.Add("Hidden", true);
			}
			else
			{
				if(col.ExtendedProperties.Contains("Hidden"))
					col.ExtendedProperties.Remove("Hidden");
			}
				
		}

		protected void SetColumnProperties(DataSet dataSet, FortisType type)
		{
			if (type == null) return;

			// Initialize properties for system fields.
			if (dataSet.Tables.Contains(type.Name))
			{
				DataTable table = dataSet.Tables[type.Name];
				DataColumn [] cols = GetSysColumns();
				foreach (DataColumn col in cols)
				{
					if (table.Columns.Contains(col.ColumnName))
						table.Columns[col.ColumnName].ReadOnly = true;
				}

				// Initialize properties for type fields.
				ArrayList allFields = type.AllFields;
				for (int fieldCount = 0; fieldCount < allFields.Count; fieldCount++)
				{
					Field field = (Field)allFields[fieldCount];
					if (table.Columns.Contains(field.ColumnViewName))
						this.setColumnProperties(table, field, field.ColumnViewName);
				}
			
				// Initialize properties for HiddenSystem fields (must be done after the other fields are set up).
				this.HideSystemColumns(table);
			}

			// Initialize properties for type field group fields.
			ArrayList allFieldGroups = type.AllFieldGroups;
			for (int fieldGroupCount = 0; fieldGroupCount < allFieldGroups.Count; fieldGroupCount++)
			{
				ArrayList keysColList = new ArrayList();

				FieldGroup fieldGroup = (FieldGroup)allFieldGroups[fieldGroupCount];
				if (dataSet.Tables.Contains(fieldGroup.TableName))
				{
					DataTable table = dataSet.Tables[fieldGroup.TableName];
					foreach (Field field in fieldGroup.Fields)
					{
						if (table.Columns.Contains(field.ColumnName))
							this.setColumnProperties(table, field, field.ColumnName);
					}
				}
			}
		}
		private void DeleteNonViewableColumnsInDataSet(DataSet dataSet, string tablename, DataColumn[] colArray)
		{
			// Delete the columns the user does not have view permission for.
			DataTable typeTable = dataSet.Tables[tablename];
			ArrayList del = new ArrayList();
			bool found;
			foreach (DataColumn col in typeTable.Columns)
			{
				found = false;
				foreach (DataColumn col1 in colArray)
				{
					if (col1.ColumnName == col.ColumnName)
					{
						found = true;
						break;
					}
				}
				if (!found)
					del.Add(col);
			}
			for (int loop = 0; loop < del.Count; loop++)
			{
				// If the record was updated, the ObjectID column cannot be deleted.
				// However, the ObjectID column is checked above as one with view permission, so it can't get to here.
				typeTable.Columns.Remove((DataColumn)del[loop]);
			}
		}

		protected void DeleteSystemColumnNotNeeded(DataSet dataSet, FortisType type)
		{
			if (dataSet.Tables.Contains(type.Name))
			{
				DataColumn [] otherSysCols = this.ServerSideOnlySystemColumnArray();
				if (otherSysCols != null)
				{
					DataTable typeTable = dataSet.Tables[type.Name];
					foreach (DataColumn col in otherSysCols)
					{
						if (typeTable.Columns.Contains(col.ColumnName))
							typeTable.Columns.Remove(col.ColumnName);
					}
				}
			}
		}
		
		protected void DeleteNotViewableUserColumns(DataSet dataSet, FortisType type)
		{
			if (dataSet.Tables.Contains(type.Name))
			{
				DataColumn[] typeColArray = GetColumnArray(type, ACL.Permission.View);
				DeleteNonViewableColumnsInDataSet(dataSet, type.Name, typeColArray);
			
				ArrayList fieldGroups = type.AllFieldGroups;

				for (int fieldGroupCount = 0; fieldGroupCount < fieldGroups.Count; fieldGroupCount++)
				{
					ArrayList columnsToKeep = new ArrayList();
				
					// The key column is always kept so that rows can still be matched on update.
					columnsToKeep.Add(new DataColumn(FldGroupKeyColumnName));
				
					FieldGroup fieldGroup = (FieldGroup)fieldGroups[fieldGroupCount];

					foreach (Field field in fieldGroup.Fields)
					{
						if(field.HasPermission(ACL.Permission.View))
							columnsToKeep.Add(new DataColumn(field.ColumnName));
					}
				
					DataColumn[] keepColArray = convertArrayList(columnsToKeep);
					DeleteNonViewableColumnsInDataSet(dataSet, fieldGroup.TableName, keepColArray);
				}
			}
		}
		#endregion

		#region Private variables
		private static Mutex createType = new Mutex();
		private bool fieldGroupWorkingVersion;
		#endregion
	}
}
