/*
 * Maintains data dictionary field definitions held in the system database. Each field has a main
 * row (name, physical column name, data type, size, precision, scale) and may have an attribute
 * row holding min/max bounds, input source, format, picklist and a flag word. EstablishObject
 * loads both rows into the shared typed dataset and copies them into private fields, which Get,
 * Update and the read-only properties then read. Add and Update collect the attribute columns that
 * differ into a list headed by the key column, and write only those inside a transaction scope
 * that also emits an audit event. Changing the size of a character field also rewrites the
 * physical column in every user and inbox database whose types use the field.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;
using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// An instance is created with a Database and is either empty (for GetList, Add and the usage
	/// queries) or loaded for one field ID. All its state lives in the private fields below and in
	/// typedDS, which every load refills.
	/// </summary>
	public class DataDictionary : ObjectBase
	{
		#region Externals...
		/// <summary>
		/// Typed dataset shared by all methods. Its FTBDataDictionary and FTBDDAttribute tables
		/// hold the rows of the last load, and Add, Update and Delete write through these same
		/// rows.
		/// </summary>
		DataDictionaryDS typedDS;
		#endregion
		#region Internals...
		/// <summary>
		/// Physical column name, separate from the display name kept in ObjectName. Add derives it
		/// by removing spaces from the field name and appending a number when the result collides
		/// with an existing column.
		/// </summary>
		string columnName;
		string dataType;
		int size;
		int precision;
		int scale;
		/// <summary>
		/// Flag word from the attribute row. Bit 0x0008 is read by AccessField, and
		/// setValidateColumnsInput clears it in this cache whenever it runs.
		/// </summary>
		int attributes;
		int fieldType;
		string inputSource;
		/// <summary>
		/// Set true only when the attribute row holds a non-null pair of bounds for the current
		/// data type and the two bounds are not both zero (or both DateTime.MinValue).
		/// </summary>
		bool useMinMax;
		/// <summary>
		/// Bounds for the size-based types; zero for both means no range. Only one of the three
		/// min/max families is meaningful, chosen by dataType.
		/// </summary>
		int minSize;
		int maxSize;
		DateTime minDate;
		DateTime maxDate;
		double minReal;
		double maxReal;
		/// <summary>
		/// Format and picklist objects resolved by ID through their factories. They are null when
		/// the attribute row had no ID or an empty one, and then the name properties return "" and
		/// the ID properties return Guid.Empty.
		/// </summary>
		Format inputFormat;
		Format outputFormat;
		Picklist pickList;
		object autoNumber;
		#endregion
		#region Construction...
		/// <summary>
		/// Every constructor ends here. It points the query layer at the system database and tells
		/// the base class which columns carry the timestamp and the object ID.
		/// </summary>
		DataDictionary(Database db, DataDictionaryDS dataDictionaryDS) :
			base(db, (DataSet)dataDictionaryDS)
		{
			UseSystemDatabase = true;
			typedDS = dataDictionaryDS;
			TimestampColumn = typedDS.FTBDataDictionary.TimestampColumn;
			ObjectIDColumn = typedDS.FTBDataDictionary.DDFieldIDColumn;
			ObjectType = DORLERIAObjectType.Field;
		}

		internal DataDictionary(Database db) :
			this(db, new DataDictionaryDS())
		{
		}

		/// <summary>
		/// Loads only the main field row, through EstablishMinObject, so bounds, formats, picklist
		/// and input source stay at their defaults; call EstablishObject when those are needed. An
		/// empty id leaves the object unloaded.
		/// </summary>
		internal DataDictionary(Database db, Guid id) :
			this(db, new DataDictionaryDS())
		{
			if (id != Guid.Empty)
				EstablishMinObject(id);
		}
		#endregion
		#region Externally Readonly Properties...
		public string ColumnName { get { return columnName; } }
		public string DataType { get { return dataType; } }
		public int Size { get { return size; } }
		public int Precision { get { return precision; } }
		public int Scale { get { return scale; } }
		public string InputSource { get { return inputSource; } }
		public bool UseMinMax { get { return useMinMax; } }
		public int MinSize { get { return minSize; } }
		public int MaxSize { get { return maxSize; } }
		public DateTime MinDate { get { return minDate; } }
		public DateTime MaxDate { get { return maxDate; } }
		public double MinReal { get { return minReal; } }
		public double MaxReal { get { return maxReal; } }

		/// <summary>
		/// Like OutputFormat and Picklist, returns the name of the referenced object, or "" when
		/// getDDAttributeMembers resolved none.
		/// </summary>
		public string InputFormat
		{
			get
			{
				if (inputFormat != null)
					return inputFormat.Name;
				else
					return "";
			}
		}

		public string OutputFormat
		{
			get
			{
				if (outputFormat != null)
					return outputFormat.Name;
				else
					return "";
			}
		}

		public string AutoNumber
		{
			get
			{
				if (autoNumber == null)
					return "";
				else
					return autoNumber.ToString();
			}
		}

		public string Picklist
		{
			get
			{
				if (pickList == null)
					return "";
				else
					return pickList.Name;
			}
		}

		/// <summary>
		/// True when bit 0x0008 of the attribute flags is set. For example, attributes 0x000C gives
		/// true and 0x0004 gives false.
		/// </summary>
		public bool AccessField { get { return (attributes & 0x0008) == 0x0008; } }
		public Guid InputFormatID
		{
			get
			{
				if (inputFormat != null)
					return inputFormat.ID;
				else
					return Guid.Empty;
			}
		}

		public Guid OutputFormatID
		{
			get
			{
				if (outputFormat != null)
					return outputFormat.ID;
				else
					return Guid.Empty;
			}
		}

		public Guid AutoNumberID
		{
			get
			{
				return Guid.Empty;
			}
		}

		public Guid PicklistID
		{
			get
			{
				if (pickList != null)
					return pickList.ID;
				else
					return Guid.Empty;
			}
		}
		#endregion
		#region Private Routines...
		/// <summary>
		/// Reads the FTBDataDictionary row whose DDFieldID equals id into the typed dataset and
		/// copies it into the base-class object fields and the private cache. Throws OALException
		/// with the DtDicFldNotFound text when no row matches; a null description becomes "".
		/// </summary>
		private void EstablishMinObject(Guid id)
		{
			GetDataSetRecords((DataSet)typedDS,
				new DataTable[] {typedDS.FTBDataDictionary},
				typedDS.FTBDataDictionary.DDFieldIDColumn,
				FormatLiteral(id));

			if (typedDS.FTBDataDictionary.Rows.Count == 0)
				throw new OALException(ResourceMgr.GetInstance().GetText("DtDicFldNotFound"));

			ObjectType = DORLERIAObjectType.Field;
			ObjectID = typedDS.FTBDataDictionary[0].DDFieldID;
			ObjectName = typedDS.FTBDataDictionary[0].FieldName;
			ObjectTimestamp = typedDS.FTBDataDictionary[0].Timestamp;
			ObjectDateCreated = typedDS.FTBDataDictionary[0].DateCreated;
			ObjectDateModified = typedDS.FTBDataDictionary[0].DateModified;
			if (typedDS.FTBDataDictionary[0].IsDescriptionNull())
				ObjectDescription = "";
			else
				ObjectDescription = typedDS.FTBDataDictionary[0].Description;

			columnName = typedDS.FTBDataDictionary[0].ColumnName;
			dataType = typedDS.FTBDataDictionary[0].DataType;
			size = typedDS.FTBDataDictionary[0].Size;
			precision = typedDS.FTBDataDictionary[0].Precision;
			scale = typedDS.FTBDataDictionary[0].Scale;
			fieldType = typedDS.FTBDataDictionary[0].FieldType;
		}


		/// <summary>
		/// Case-sensitive exact comparison against each name; an empty array gives false.
		/// </summary>
		private bool nameExists(string searchName, string[] names)
		{
			bool ret = false;

			foreach (string name in names)
			{
				if (name == searchName)
				{
					ret = true;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Removes every space and, while the result is already used as a column name, appends a
		/// counter starting at 2. Example: "Last Name" becomes "LastName", and if that is taken,
		/// "LastName2". It works from the raw fieldname passed in, not from the cleaned object
		/// name.
		/// </summary>
		private string setColumnName(string fieldname, string[] columnNames)
		{
			StringBuilder sb = new StringBuilder(fieldname);
			int number = 2;
			//Get rid of spaces
			string sCleanName = sb.Replace(" ", "").ToString();

			while (nameExists(sCleanName, columnNames))
			{
				sCleanName = sCleanName + number.ToString();
				number = number + 1;
			}
			
			return sCleanName;

		}

		/// <summary>
		/// Copies the first FTBDDAttribute row into the cache, so dataType must already be set by
		/// the caller. Bounds are read only for the family that matches dataType. When no row
		/// exists, only inputSource and the date pair are reset; formats, picklist and the other
		/// bounds are left as they were.
		/// </summary>
		private void getDDAttributeMembers()
		{
			if (typedDS.FTBDDAttribute.Rows.Count > 0)
			{
				DataDictionaryDS.FTBDDAttributeRow attr = typedDS.FTBDDAttribute[0];
				if (attr.IsAttributesNull())
					attributes = 0;
				else
					attributes = attr.Attributes;

				if (attr.IsInputSourceNull())
					inputSource = "";
				else
					inputSource = attr.InputSource;

				// Example: MinSize 0 with MaxSize 0 reads as no range (useMinMax false), while
				// MinSize 0 with MaxSize 10 gives the range 0..10 with useMinMax true.
				if (dataType == "Character" ||
					dataType == "Unicode Character" ||
					dataType == "Integer" ||
					dataType == "Short Integer")
				{
					if (attr.IsMinSizeNull() ||
						attr.IsMaxSizeNull() ||
						(attr.MinSize == 0 && attr.MaxSize == 0))
					{
						minSize = 0;
						maxSize = 0;
						useMinMax = false;
					}
					else
					{
						minSize = attr.MinSize;
						maxSize = attr.MaxSize;
						useMinMax = true;
					}
				}
				else if (dataType == "Date" ||
					dataType == "Date/Time")
				{
					if (attr.IsMinDateNull() ||
						attr.IsMaxDateNull() ||
						(attr.MinDate == DateTime.MinValue && attr.MaxDate == DateTime.MinValue))
					{
						minDate = DateTime.MinValue;
						maxDate = DateTime.MinValue;
						useMinMax = false;
					}
					else
					{
						minDate = attr.MinDate;
						maxDate = attr.MaxDate;
						useMinMax = true;
					}
				}
				else if (dataType == "Currency" ||
					dataType == "Decimal" ||
					dataType == "Real Number")
				{
					if (attr.IsMinRealNull() ||
						attr.IsMaxRealNull() ||
						(attr.MinReal == 0.0 && attr.MaxReal == 0.0))
					{
						minReal = 0.0;
						maxReal = 0.0;
						useMinMax = false;
					}
					else
					{
						minReal = attr.MinReal;
						maxReal = attr.MaxReal;
						useMinMax = true;
					}
				}

				// Each lookup is wrapped on its own, so a StrongTypingException from one typed
				// accessor clears only that reference and the remaining lookups still run.
				try
				{
					if (!attr.IsInputFormatIDNull() &&
						attr.InputFormatID != Guid.Empty)
						inputFormat = FormatFactory.GetFactory().GetFormat(DB, attr.InputFormatID);
				}
				catch (System.Data.StrongTypingException)
				{
					inputFormat = null;
				}

				try
				{
					if (!attr.IsOutputFormatIDNull() &&
						attr.OutputFormatID != Guid.Empty)
						outputFormat = FormatFactory.GetFactory().GetFormat(DB, attr.OutputFormatID);
				}
				catch (System.Data.StrongTypingException)
				{
					outputFormat = null;
				}

				try
				{
					if (!attr.IsPicklistIDNull() &&
						attr.PicklistID != Guid.Empty)
						pickList = PickListFactory.GetFactory().GetPickList(DB, attr.PicklistID);
				}
				catch (System.Data.StrongTypingException)
				{
					pickList = null;
				}

				try
				{
					if (!attr.IsAutoNumberIDNull() &&
						attr.AutoNumberID != Guid.Empty)
						autoNumber = null;
				}
				catch (System.Data.StrongTypingException)
				{
					autoNumber = null;
				}
			}
			else
			{
				inputSource = "";
				minDate = DateTime.MinValue;
				maxDate = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Compares the incoming field with the cached input-related state, updates the cache, and
		/// appends each changed attribute column at columnIndex; the caller's array must have room
		/// for them. Returns true when anything changed. The out values are the IDs to store: the
		/// input format is always Guid.Empty, the output format comes from ddField.FormatID and the
		/// picklist from ddField.PicklistID.
		/// </summary>
		private bool setValidateColumnsInput(
			DataDictionaryField ddField,
			DataColumn[] validateColumns,
			ref int columnIndex,
			out Guid inputFormatID,
			out Guid outputFormatID,
			out Guid pickListID)
		{
			bool attributeChanged = false;

			// A set 0x0008 bit is cleared and counted as a change, so any field saved through Add
			// or Update ends with that bit off.
			if ((attributes & 0x0008) != 0)
			{
				attributeChanged = true;
				attributes &= ~0x0008;
				validateColumns[columnIndex++] = typedDS.FTBDDAttribute.AttributesColumn;
			}

			// A supplied input source is trimmed in place on ddField. A null one clears a
			// non-empty cached source, which also counts as a change.
			if (ddField.InputSource != null)
			{
				ddField.InputSource = ddField.InputSource.Trim();
				if (inputSource != ddField.InputSource)
				{
					attributeChanged = true;
					inputSource = ddField.InputSource;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.InputSourceColumn;
				}
			}
			else if (inputSource != null &&
				inputSource != "")
			{
				attributeChanged = true;
				inputSource = "";
				validateColumns[columnIndex++] = typedDS.FTBDDAttribute.InputSourceColumn;
			}

			inputFormatID = Guid.Empty;
			outputFormatID = ddField.FormatID;
			// Compared against the cached OutputFormatID property, so Guid.Empty on both sides
			// counts as no change.
			if (outputFormatID != OutputFormatID)
			{
				attributeChanged = true;
				validateColumns[columnIndex++] = typedDS.FTBDDAttribute.OutputFormatIDColumn;
			}

			pickListID = ddField.PicklistID;
			if (pickListID != PicklistID)
			{
				attributeChanged = true;
				validateColumns[columnIndex++] = typedDS.FTBDDAttribute.PicklistIDColumn;
			}

			return attributeChanged;
		}

		/// <summary>
		/// Applies the requested bounds for the cached dataType and records both columns of a pair
		/// when either bound differs. With UseMinMax off, every family holding a non-zero value is
		/// reset to zero or DateTime.MinValue and its columns are recorded, whatever the type.
		/// </summary>
		private void setValidateColumnsAndMinMax(DataDictionaryField ddField, DataColumn[] validateColumns, ref int columnIndex)
		{
			if (ddField.UseMinMax)
			{
				if (dataType == "Character" ||
					dataType == "Unicode Character")
				{
					if ((minSize != ddField.MinSize) ||
						(maxSize != ddField.MaxSize))
					{
						minSize = ddField.MinSize;
						// Character bounds may not exceed the field size. With Size 50, a MaxSize
						// of 80 stores maxSize 50, while a MaxSize of 30 is kept.
						maxSize = (ddField.MaxSize > ddField.Size) ? ddField.Size : ddField.MaxSize;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinSizeColumn;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxSizeColumn;
					}
				}
				else if (dataType == "Integer" ||
					dataType == "Short Integer")
				{
					if ((minSize != ddField.MinSize) ||
						(maxSize != ddField.MaxSize))
					{
						minSize = ddField.MinSize;
						maxSize = ddField.MaxSize;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinSizeColumn;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxSizeColumn;
					}
				}
				else if (dataType == "Date" ||
					dataType == "Date/Time")
				{
					if ((minDate != ddField.MinDate) ||
						(maxDate != ddField.MaxDate))
					{
						minDate = ddField.MinDate;
						maxDate = ddField.MaxDate;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinDateColumn;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxDateColumn;
					}
				}
				else if (dataType == "Currency" ||
					dataType == "Decimal" ||
					dataType == "Real Number")
				{
					if ((minReal != ddField.MinReal) ||
						(maxReal != ddField.MaxReal))
					{
						minReal = ddField.MinReal;
						maxReal = ddField.MaxReal;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinRealColumn;
						validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxRealColumn;
					}
				}
			}
			else
			{
				//Set values to zero since the UseMinMax is not selected.
				if (minSize != 0 ||
					maxSize != 0)
				{
					minSize = maxSize = 0;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinSizeColumn;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxSizeColumn;
				}

				if (minDate != DateTime.MinValue ||
					maxDate != DateTime.MinValue)
				{
					minDate = maxDate = DateTime.MinValue;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinDateColumn;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxDateColumn;
				}

				if (minReal != 0.0 ||
					maxReal != 0.0)
				{
					minReal = maxReal = 0.0;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MinRealColumn;
					validateColumns[columnIndex++] = typedDS.FTBDDAttribute.MaxRealColumn;
				}
			}
		}

		/// <summary>
		/// Writes the cached bounds for the current type family into the loaded attribute row,
		/// storing DBNull when both bounds are zero (or DateTime.MinValue) so an empty range is
		/// saved as null. Sets dataChanged when a row value was null or differed, and never clears
		/// it. Requires the attribute row at index 0 to exist.
		/// </summary>
		private void checkSetMinMaxChanged(ref bool dataChanged)
		{
			if (dataType == "Character" ||
			dataType == "Unicode Character" ||
			dataType == "Integer" ||
			dataType == "Short Integer")
			{
				if (typedDS.FTBDDAttribute[0].IsMinSizeNull() ||
					typedDS.FTBDDAttribute[0].MinSize != minSize)
				{
					if (minSize == 0 && maxSize == 0)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MinSizeColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MinSize = minSize;

					dataChanged = true;
				}

				if (typedDS.FTBDDAttribute[0].IsMaxSizeNull() ||
					typedDS.FTBDDAttribute[0].MaxSize != maxSize)
				{
					if (minSize == 0 && maxSize == 0)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MaxSizeColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MaxSize = maxSize;

					dataChanged = true;
				}
			}
			else if (dataType == "Date" ||
				dataType == "Date/Time")
			{
				if (typedDS.FTBDDAttribute[0].IsMinDateNull() ||
					typedDS.FTBDDAttribute[0].MinDate != minDate)
				{
					if (minDate == DateTime.MinValue && maxDate == DateTime.MinValue)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MinDateColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MinDate = minDate;

					dataChanged = true;
				}

				if (typedDS.FTBDDAttribute[0].IsMaxDateNull() ||
					typedDS.FTBDDAttribute[0].MaxDate != maxDate)
				{
					if (minDate == DateTime.MinValue && maxDate == DateTime.MinValue)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MaxDateColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MaxDate = maxDate;

					dataChanged = true;
				}
			}
			else if (dataType == "Currency" ||
				dataType == "Decimal" ||
				dataType == "Real Number")
			{
				if (typedDS.FTBDDAttribute[0].IsMinRealNull() ||
					typedDS.FTBDDAttribute[0].MinReal != minReal)
				{
					if (minReal == 0.0 && maxReal == 0.0)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MinRealColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MinReal = minReal;

					dataChanged = true;
				}

				if (typedDS.FTBDDAttribute[0].IsMaxRealNull() ||
					typedDS.FTBDDAttribute[0].MaxReal != maxReal)
				{
					if (minReal == 0.0 && maxReal == 0.0)
						typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.MaxRealColumn.Ordinal] = DBNull.Value;
					else
						typedDS.FTBDDAttribute[0].MaxReal = maxReal;

					dataChanged = true;
				}
			}
		}
		#endregion
		#region Public Routines...
		/// <summary>
		/// Returns every dictionary field ordered by field name, without attribute data. Values are
		/// read by position, so row[0] to row[8] follow the order of the columns array; only
		/// Description may be null, and it becomes "".
		/// </summary>
		public DataDictionaryField[] GetList()
		{
			DataColumn[] columns = new DataColumn[] {
				typedDS.FTBDataDictionary.DDFieldIDColumn,
				typedDS.FTBDataDictionary.FieldNameColumn,
				typedDS.FTBDataDictionary.DataTypeColumn,
				typedDS.FTBDataDictionary.SizeColumn,
				typedDS.FTBDataDictionary.PrecisionColumn,
				typedDS.FTBDataDictionary.ScaleColumn,
				typedDS.FTBDataDictionary.DescriptionColumn,
				typedDS.FTBDataDictionary.DateCreatedColumn,
				typedDS.FTBDataDictionary.DateModifiedColumn
			};

			object[][] rows = GetRows((DataTable)typedDS.FTBDataDictionary, columns, (DataColumn)null, null, typedDS.FTBDataDictionary.FieldNameColumn.ColumnName);

			DataDictionaryField[] data = new DataDictionaryField[rows.GetLength(0)];
			int rowIndex = 0;
			foreach (object[] row in rows)
			{
				data[rowIndex] = new DataDictionaryField();
				data[rowIndex].ID = (Guid)row[0];
				data[rowIndex].Name = row[1].ToString();
				data[rowIndex].DataType = row[2].ToString();
				data[rowIndex].Size = (int)row[3];
				data[rowIndex].Precision = (int)row[4];
				data[rowIndex].Scale = (int)row[5];
				data[rowIndex].Description = row[6] != DBNull.Value ? row[6].ToString() : "";
				data[rowIndex].DateCreated = (DateTime)row[7];
				data[rowIndex].DateModified = (DateTime)row[8];
				rowIndex++;
			}
			return data;
		}

		/// <summary>
		/// Builds a transfer object from the cached state, so it reflects the last load or write.
		/// FormatID and FormatName come from the output format; the input format is not reported.
		/// </summary>
		public DataDictionaryField Get()
		{
			DataDictionaryField data = new DataDictionaryField();

			data.ID = this.ID;
			data.Name = this.Name;
			data.DataType = dataType;
			data.Size = size;
			data.Precision = precision;
			data.Scale = scale;
			data.DateCreated = this.DateCreated;
			data.DateModified = this.DateModified;
			data.Description = this.Description; ;
			data.InputSource = inputSource;
			data.UseMinMax = useMinMax;
			data.MaxDate = this.maxDate;
			data.MaxReal = this.maxReal;
			data.MaxSize = this.maxSize;
			data.MinDate = this.minDate;
			data.MinReal = this.minReal;
			data.MinSize = this.minSize;
			data.FormatID = OutputFormatID;
			data.FormatName = OutputFormat;
			data.PicklistID = PicklistID;
			data.PicklistName = this.Picklist;
			data.Timestamp = (byte[])this.Timestamp;
			data.UseMinMax = this.useMinMax;

			return data;
		}

		/// <summary>
		/// Full load: reads the main row and the attribute rows for id and fills the object and
		/// cache the same way as EstablishMinObject. getDDAttributeMembers then fills bounds, input
		/// source, formats and picklist.
		/// </summary>
		internal void EstablishObject(Guid id)
		{
			GetDataSetRecords((DataSet)typedDS,
				new DataTable[] {typedDS.FTBDataDictionary, typedDS.FTBDDAttribute},
				typedDS.FTBDataDictionary.DDFieldIDColumn,
				FormatLiteral(id));

			if (typedDS.FTBDataDictionary.Rows.Count == 0)
				throw new OALException(ResourceMgr.GetInstance().GetText("DtDicFldNotFound"));

			ObjectType = DORLERIAObjectType.Field;
			ObjectID = typedDS.FTBDataDictionary[0].DDFieldID;
			ObjectName = typedDS.FTBDataDictionary[0].FieldName;
			ObjectTimestamp = typedDS.FTBDataDictionary[0].Timestamp;
			ObjectDateCreated = typedDS.FTBDataDictionary[0].DateCreated;
			ObjectDateModified = typedDS.FTBDataDictionary[0].DateModified;
			if (typedDS.FTBDataDictionary[0].IsDescriptionNull())
				ObjectDescription = "";
			else
				ObjectDescription = typedDS.FTBDataDictionary[0].Description;

			columnName = typedDS.FTBDataDictionary[0].ColumnName;
			dataType = typedDS.FTBDataDictionary[0].DataType;
			size = typedDS.FTBDataDictionary[0].Size;
			precision = typedDS.FTBDataDictionary[0].Precision;
			scale = typedDS.FTBDataDictionary[0].Scale;
			fieldType = typedDS.FTBDataDictionary[0].FieldType;

			getDDAttributeMembers();
		}

		/// <summary>
		/// Reads ColumnName for the given field ID straight from the database, leaving the cache
		/// untouched.
		/// </summary>
		internal string GetColumnName(Guid id)
		{
			return GetString(typedDS.FTBDataDictionary, typedDS.FTBDataDictionary.ColumnNameColumn,
				typedDS.FTBDataDictionary.DDFieldIDColumn, FormatLiteral(id));
		}

		/// <summary>
		/// Creates a field and returns its new ID. It cleans and checks the name, rejects duplicate
		/// and reserved names, derives the column name, checks size limits, works out which
		/// attribute columns differ from defaults, then inserts inside one transaction. Any failed
		/// check throws OALException or OALSafeException before anything is written.
		/// </summary>
		public Guid Add(DataDictionaryField ddField)
		{
			ObjectID = Guid.NewGuid();
			ObjectTimestamp = new Rowver();
			ObjectName = CleanName(ddField.Name.Trim(), true);
			if (ObjectName.Length < 1)
				throw new OALException(ResourceMgr.GetInstance().GetText("NoDictFldName"));

			// A non-empty ID for the same FieldName means the name is taken; the safe exception
			// carries a formatted message for the caller.
			if (GetID(typedDS.FTBDataDictionary, typedDS.FTBDataDictionary.DDFieldIDColumn,
				typedDS.FTBDataDictionary.FieldNameColumn, FormatLiteral(Name)) != Guid.Empty)
				throw new OALSafeException(String.Format(rsMgr.GetText("DuplicateName"), Name, rsMgr.GetText("TypeFieldObject")));

			// Reserved names are compared upper-cased, so "Page Count" and "page count" are both
			// refused, as is any caption returned by Document.GetSysColumns.
			string upperName = Name.ToUpper();
			DataColumn[] sysCols = new Document(DB).GetSysColumns();
			if (upperName == "VERSION" ||
				upperName == "PAGE COUNT" ||
				upperName == "DATE CREATED" ||
				upperName == "DATE MODIFIED" ||
				upperName == "ID")
				throw new OALSafeException(String.Format(rsMgr.GetText("DuplicateName"), Name, rsMgr.GetText("SystemTypeFieldObject")));

			for (int i = 0; i < sysCols.Length; i++)
			{
				if (upperName == sysCols[i].Caption.ToUpper())
					throw new OALSafeException(String.Format(rsMgr.GetText("DuplicateName"), Name, rsMgr.GetText("SystemTypeFieldObject")));
			}

			ObjectDateCreated = ObjectDateModified = DateTime.UtcNow;
			if (ddField.Description != null)
				ObjectDescription = ddField.Description;
			else
				ObjectDescription = "";
			string[] columnNames = GetStrings(typedDS.FTBDataDictionary, typedDS.FTBDataDictionary.ColumnNameColumn, null, null);
			columnName = setColumnName(ddField.Name, columnNames);
			dataType = ddField.DataType.Trim();
			size = ddField.Size;
			precision = ddField.Precision;
			scale = ddField.Scale;
			fieldType = 1;

			// Size limits are Character 1..8000, Unicode Character 1..4000, and Decimal precision
			// 1..38 with scale 0..precision. So Decimal(10,12) fails and Decimal(10,2) passes;
			// other types are not checked here.
			if (dataType == "Character")
			{
				if (size <= 0 || size > 8000)
					throw new OALException(ResourceMgr.GetInstance().GetText("InvalidCharacterSpec"));
			}
			else if (dataType == "Unicode Character")
			{
				if (size <= 0 || size > 4000)
					throw new OALException(ResourceMgr.GetInstance().GetText("InvalidCharacterSpec"));
			}
			else if (dataType == "Decimal")
			{
				if ((precision <= 0 || precision > 38) ||
					(scale < 0 || scale > precision))
					throw new OALException(ResourceMgr.GetInstance().GetText("InvalidDecimalSpec"));
			}

			// Slot 0 always holds the key column, so a later columnIndex above 1 means at least
			// one attribute column needs writing. The array is sized to the table's column count,
			// which leaves room for the key plus every column that can be added.
			int columnIndex = 0;
			DataColumn[] validateColumns = new DataColumn[typedDS.FTBDDAttribute.Columns.Count];
			validateColumns[columnIndex++] = typedDS.FTBDDAttribute.DDFieldIDColumn;
			setValidateColumnsAndMinMax(ddField, validateColumns, ref columnIndex);
			Guid inputFormatID;
			Guid outputFormatID;
			Guid pickListID;
			setValidateColumnsInput(ddField, validateColumns, ref columnIndex, out inputFormatID, out outputFormatID, out pickListID);

			// Clearing the table first leaves the new row as the only one the insert below sends.
			typedDS.FTBDataDictionary.Clear();
			typedDS.FTBDataDictionary.AddFTBDataDictionaryRow(ObjectID, ObjectName, columnName, "",
				dataType, size, precision, scale, fieldType, ObjectTimestamp, DateCreated, DateModified, Description);
			typedDS.FTBDDAttribute.AddFTBDDAttributeRow(ObjectID, minSize, maxSize, minReal, MaxReal, minDate, MaxDate,
				inputFormatID, outputFormatID, pickListID, Guid.Empty, inputSource, attributes);

			// Complete is reached only after both inserts and the audit event succeed. Any throw
			// disposes the scope without Complete, so nothing is committed.
			using (TransactionScope ts = new TransactionScope(scopeOption, options))
			{
				int[] ret = InsertDataTableRecords(new DataTable[] { typedDS.FTBDataDictionary });

				if (ret[0] == 1)
				{
					// The attribute row is inserted with just the key and the changed columns.
					// When nothing differed from the defaults, no attribute row is written at all,
					// and Update later inserts one if needed.
					if (columnIndex > 1)
					{
						DataColumn[] insertColumns = new DataColumn[columnIndex];
						for (int i = 0; i < columnIndex; i++)
							insertColumns[i] = validateColumns[i];

						if (InsertDataTableRecords(typedDS.FTBDDAttribute, insertColumns) != 1)
							throw new OALException(ResourceMgr.GetInstance().GetText("FldAttribRecIns"));
					}

					AuditEvent(ObjectTypes.DataDictionary, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.DataDictionaryCreate);

					ts.Complete();
					return ObjectID;
				}
				else
					throw new OALException(ResourceMgr.GetInstance().GetText("FldRecIns"));
			}
		}

		/// <summary>
		/// Reloads the field by ddField.ID, writes the changed main-row columns, then updates or
		/// inserts the attribute row. It also resizes physical columns when a character size
		/// changed, refreshes timestamps and records one audit event, all in a single transaction.
		/// The name is trimmed in place on ddField and must not be empty.
		/// </summary>
		public void Update(DataDictionaryField ddField)
		{
			bool updatesMade = false;
			bool sizeChanged = false;

			typedDS.Clear();
			EstablishObject(ddField.ID);
			ddField.Name = ddField.Name.Trim();
			if (ddField.Name.Length < 1)
				throw new OALException(ResourceMgr.GetInstance().GetText("NoDictFldName"));

			int columnIndex = 0;
			ArrayList attributeNames = new ArrayList();
			ArrayList attributeValues = new ArrayList();
			ArrayList attributePreviousValues = new ArrayList();
			FortisType[] fts = null;
			// Holds at most four entries: name, description, size, and DateModified, which is
			// always written.
			DataColumn[] columns = new DataColumn[4];
			if (ObjectName != ddField.Name)
			{
				if (GetID(typedDS.FTBDataDictionary, typedDS.FTBDataDictionary.DDFieldIDColumn,
					typedDS.FTBDataDictionary.FieldNameColumn, FormatLiteral(ddField.Name)) != Guid.Empty)
					throw new OALSafeException(String.Format(rsMgr.GetText("DuplicateName"), ddField.Name, rsMgr.GetText("TypeFieldObject")));

				columns[columnIndex++] = typedDS.FTBDataDictionary.FieldNameColumn;
				typedDS.FTBDataDictionary[0].FieldName = ddField.Name;
				updatesMade = true;
				attributeNames.Add(rsMgr.GetText("Name"));
				attributeValues.Add(ddField.Name);
				attributePreviousValues.Add(ObjectName);
			}

			if (Description != ddField.Description)
			{
				columns[columnIndex++] = typedDS.FTBDataDictionary.DescriptionColumn;
				typedDS.FTBDataDictionary[0].Description = ddField.Description;
				updatesMade = true;
				attributeNames.Add(rsMgr.GetText("Description"));
				attributeValues.Add(ddField.Description);
				attributePreviousValues.Add(Description);
			}

			// A size change is applied only for Character and Unicode Character; for other types a
			// different size is ignored. The type objects that use this field are loaded here,
			// before the transaction, for the resize step further down.
			if(Size != ddField.Size)
			{
				if (DataType == "Character" || DataType == "Unicode Character")
				{
					columns[columnIndex++] = typedDS.FTBDataDictionary.SizeColumn;
					typedDS.FTBDataDictionary[0].Size = ddField.Size;
					updatesMade = true;
					sizeChanged = true;
					TypeDS typeDs = new TypeDS();
					Guid[] typeIDs = GetIDs(typeDs.FTBField, typeDs.FTBField.TypeIDColumn,
						typeDs.FTBField.DDFieldIDColumn, FormatLiteral(ObjectID));

					fts = new FortisType[typeIDs.Length];
					for (int i = 0; i < typeIDs.Length; i++)
						fts[i] = TypeFactory.GetFactory().GetType(DatabaseFactory.GetFactory().GetDatabase(new UserGrp()), typeIDs[i]);
					attributeNames.Add(rsMgr.GetText("Size"));
					attributeValues.Add(ddField.Size.ToString());
					attributePreviousValues.Add(Size.ToString());
				}
			}

			// DateModified is always added, so columnIndex is at least one and the main-row update
			// always runs.
			columns[columnIndex++] = typedDS.FTBDataDictionary.DateModifiedColumn;
			typedDS.FTBDataDictionary[0].DateModified = DateTime.UtcNow;
			using (TransactionScope ts = new TransactionScope(scopeOption, options))
			{
				if (columnIndex > 0)
				{
					DataColumn[] updateColumns = new DataColumn[columnIndex];
					for (int i = 0; i < columnIndex; i++)
						updateColumns[i] = columns[i];

					int[] recordsAffected = UpdateDataTableRecords(new DataTable[] { typedDS.FTBDataDictionary },
						new string[] { typedDS.FTBDataDictionary.TableName }, updateColumns,
						new DataColumn[] { typedDS.FTBDataDictionary.DDFieldIDColumn });
					if (recordsAffected[0] != 1)
						throw new OALException(ResourceMgr.GetInstance().GetText("FldRecUpd"));
				}

				// columnIndex is reused for the attribute list, again with the key in slot 0.
				// setupAuditAttributes runs before setValidateColumnsAndMinMax because it compares
				// against cached values that the latter overwrites, and it may zero the bounds on
				// ddField.
				columnIndex = 0;
				bool dataChanged = false;
				DataColumn[] validateColumns = new DataColumn[typedDS.FTBDDAttribute.Columns.Count];
				validateColumns[columnIndex++] = typedDS.FTBDDAttribute.DDFieldIDColumn;
				setupAuditAttributes(ddField, ref attributeNames, ref attributeValues, ref attributePreviousValues);
				setValidateColumnsAndMinMax(ddField, validateColumns, ref columnIndex);
				Guid inputFormatID;
				Guid outputFormatID;
				Guid pickListID;
				dataChanged = setValidateColumnsInput(ddField, validateColumns, ref columnIndex, out inputFormatID, out outputFormatID, out pickListID);
				// When an attribute row exists, the key is left out of the update columns
				// (columnIndex - 1 entries, copied from slot 1), and every attribute value on the
				// row is rewritten from the cache. When none exists, a new row is inserted with
				// the key included.
				if (typedDS.FTBDDAttribute.Rows.Count != 0)
				{
					if (columnIndex > 1)
					{
						checkSetMinMaxChanged(ref dataChanged);
						if (dataChanged)
						{
							typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.InputFormatIDColumn.Ordinal] =
								inputFormatID == Guid.Empty ? DBNull.Value : (object)inputFormatID;
							typedDS.FTBDDAttribute[0][typedDS.FTBDDAttribute.OutputFormatIDColumn.Ordinal] =
								outputFormatID == Guid.Empty ? DBNull.Value : (object)outputFormatID;
							typedDS.FTBDDAttribute[0].PicklistID = pickListID;
							typedDS.FTBDDAttribute[0].AutoNumberID = Guid.Empty;
							typedDS.FTBDDAttribute[0].InputSource = inputSource;
							typedDS.FTBDDAttribute[0].Attributes = attributes;

							DataColumn[] insertColumns = new DataColumn[columnIndex - 1];
							for (int i = 1; i < columnIndex; i++)
								insertColumns[i - 1] = validateColumns[i];

							int[] recordsAffected = UpdateDataTableRecords(new DataTable[] { typedDS.FTBDDAttribute },
								new string[] { typedDS.FTBDDAttribute.TableName }, insertColumns,
								new DataColumn[] { typedDS.FTBDDAttribute.DDFieldIDColumn });
							if (recordsAffected[0] != 1)
								throw new OALException(ResourceMgr.GetInstance().GetText("FldAttribRecUpd"));

							updatesMade = true;
						}
					}
				}
				else
				{
					if (columnIndex > 1)
					{
						typedDS.FTBDDAttribute.AddFTBDDAttributeRow(ObjectID, minSize, maxSize, minReal, MaxReal, minDate,
							MaxDate, inputFormatID, outputFormatID, pickListID, Guid.Empty, inputSource, attributes);

						DataColumn[] insertColumns = new DataColumn[columnIndex];
						for (int i = 0; i < columnIndex; i++)
							insertColumns[i] = validateColumns[i];

						if (InsertDataTableRecords(typedDS.FTBDDAttribute, insertColumns) != 1)
							throw new OALException(ResourceMgr.GetInstance().GetText("FldAttribRecUpdIns"));

						updatesMade = true;
					}
				}

				// Each type is searched first in its direct fields, then in its field groups; a
				// group found is remembered so the column is altered in that group's table. Any
				// per-field MaxSize above the new size is lowered to it in FTBFieldAttribute.
				if (sizeChanged)
				{
					Dictionary<Guid, Field> alterTable = new Dictionary<Guid, Field>();
					Dictionary<Guid, FieldGroup> alterFieldGroup = new Dictionary<Guid, FieldGroup>();
					foreach (FortisType ft in fts)
					{
						Field field = null;
						foreach (Field f in ft.AllFields)
						{
							if (f.DDFieldID == ObjectID)
							{
								field = f;
								break;
							}
						}

						if (field == null)
						{
							foreach (FieldGroup fg in ft.AllFieldGroups)
							{
								foreach (Field f in fg.Fields)
								{
									if (f.DDFieldID == ObjectID)
									{
										field = f;
										alterFieldGroup.Add(ft.ID, fg);
										break;
									}
								}

								if (field != null)
									break;
							}
						}

						if (field != null)
						{
							if (!alterTable.ContainsKey(ft.ID))
								alterTable.Add(ft.ID, field);

							//Update the MaxSize of the Field to the new Size if necessary.
							if (field.MaxSize > ddField.Size)
							{
								TypeDS typeds = new TypeDS();
								UpdateDataTableRecords(typeds.FTBFieldAttribute,
									new string[] { typeds.FTBFieldAttribute.MaxSizeColumn.ColumnName },
									new string[] { FormatLiteral(ddField.Size) },
									new string[] { typeds.FTBFieldAttribute.FieldIDColumn.ColumnName },
									new string[] { FormatLiteral(field.ID) });
							}
						}
					}

					// Builds the column type from the new size; for example, Unicode Character
					// with size 50 gives " nvarchar(50) ", and required fields get " NOT NULL "
					// appended below.
					string sqlType;
					if (DataType == "Character")
					{
						sqlType = " varchar(";
					}
					else
					{
						sqlType = " nvarchar(";
					}

					sqlType += ddField.Size.ToString() + ") ";
					// DB and UseSystemDatabase are switched to each user and inbox database in
					// turn, so ObjectExists and the alter helpers run there, and both are restored
					// after the loop finishes. A type or group table missing from a database is
					// skipped.
					Guid[] ids = DB.GetUserAndInboxDatabaseIDs();
					Database saveDB = DB;
					bool saveUseSystemDatabase = UseSystemDatabase;
					foreach (Guid id in ids)
					{
						Database userDB = DatabaseFactory.GetFactory().GetDatabase(id, DB.User);
						UseSystemDatabase = false;
						DB = userDB;

						foreach (FortisType ft in fts)
						{
							if (!ObjectExists(ft.TableName, true))
								continue;

							string alterType = sqlType;
							string tableName = ft.TableName;
							Field field = null;
							FieldGroup fg = null;
							if (alterTable.ContainsKey(ft.ID))
							{
								field = alterTable[ft.ID];
							}

							if (alterFieldGroup.ContainsKey(ft.ID))
							{
								fg = alterFieldGroup[ft.ID];
							}

							if (field.Required)
								alterType += " NOT NULL ";

							if (fg != null)
							{
								if (!ObjectExists(fg.TableName, false))
									continue;
								tableName = fg.TableName;
							}

							// Indices on the column are dropped before the alter and are recreated
							// afterwards only for QuickFind fields.
							DropTableIndices(tableName, new DataColumn(field.ColumnName));
							try
							{
								AlterColumnSize(tableName, field.ColumnName, alterType);
							}
							catch (SqlException sqlEx)
							{
								// The one SQL error number singled out here becomes an
								// OALSafeException naming the field, type and database. Other
								// errors are rewrapped as OALException with the original message.
								if (sqlEx.Number == 8152)
								{
									throw new OALSafeException(string.Format(rsMgr.GetText("CannotResize"), field.Name, ft.Name, DB.Name));
								}
								else
								{
									throw new OALException(sqlEx.Message, sqlEx.InnerException);
								}
							}
							catch (Exception ex)
							{
								throw new OALException(ex.Message, ex.InnerException);
							}
							if (field.QuickFind)
								CreateTableIndices(tableName, new DataColumn(field.ColumnName));
						}
					}

					UseSystemDatabase = saveUseSystemDatabase;
					DB = saveDB;
				}

				// When anything was written, the field's timestamp is refreshed and the types that
				// reference this field have their timestamps updated too.
				if(updatesMade)
				{
					UpdateTimestamp();

					RWFortisType rwft = new RWFortisType(DB);
					rwft.UpdateTimestampsForDDFieldMod(ObjectID);
				}

				// The audit event is written on every call, even when the lists of names, new
				// values and previous values are empty.
				AuditEvent(ObjectTypes.DataDictionary, "", convertArrayListToStringArray(attributeNames),
					convertArrayListToStringArray(attributeValues), convertArrayListToStringArray(attributePreviousValues), DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.DataDictionaryUpdate);
	
				ts.Complete();
			}
		}

		/// <summary>
		/// Appends audit entries for each difference between ddField and the cached state, so it
		/// must run before the cache is updated. When UseMinMax changes, the current family's
		/// bounds on ddField are forced to zero or DateTime.MinValue if UseMinMax is now off, a
		/// change later steps also see. An empty previous input source is reported as "User
		/// Provided".
		/// </summary>
		private void setupAuditAttributes(DataDictionaryField ddField, ref ArrayList attributeNames, ref ArrayList attributeValues, ref ArrayList attributePreviousValues)
		{
			if (useMinMax != ddField.UseMinMax)
			{
				attributeNames.Add(rsMgr.GetText("UseMinMax"));
				attributeValues.Add(ddField.UseMinMax.ToString());
				attributePreviousValues.Add(useMinMax.ToString());

				if (dataType == "Character" ||
				dataType == "Unicode Character" ||
				dataType == "Integer" ||
				dataType == "Short Integer")
				{
					if (!ddField.UseMinMax)
						ddField.MinSize = ddField.MaxSize = 0;
					if (minSize != ddField.MinSize)
					{
						attributeNames.Add(rsMgr.GetText("MinSizeDateReal"));
						attributeValues.Add(ddField.MinSize.ToString());
						attributePreviousValues.Add(minSize.ToString());
					}

					if (maxSize != ddField.MaxSize)
					{
						attributeNames.Add(rsMgr.GetText("MaxSizeDateReal"));
						attributeValues.Add(ddField.MaxSize.ToString());
						attributePreviousValues.Add(maxSize.ToString());
					}
				}
				else if (dataType == "Date" ||
					dataType == "Date/Time")
				{
					if (!ddField.UseMinMax)
						ddField.MinDate = ddField.MaxDate = DateTime.MinValue;
					if (minDate != ddField.MinDate)
					{
						attributeNames.Add(rsMgr.GetText("MinSizeDateReal"));
						attributeValues.Add(ddField.MinDate.ToString());
						attributePreviousValues.Add(minDate.ToString());
					}

					if (maxDate != ddField.MaxDate)
					{
						attributeNames.Add(rsMgr.GetText("MaxSizeDateReal"));
						attributeValues.Add(ddField.MaxDate.ToString());
						attributePreviousValues.Add(maxDate.ToString());
					}
				}
				else if (dataType == "Currency" ||
					dataType == "Decimal" ||
					dataType == "Real Number")
				{
					if (!ddField.UseMinMax)
						ddField.MinReal = ddField.MaxReal = 0.0;
					if (minReal != ddField.MinReal)
					{
						attributeNames.Add(rsMgr.GetText("MinSizeDateReal"));
						attributeValues.Add(ddField.MinReal.ToString());
						attributePreviousValues.Add(minReal.ToString());
					}

					if (maxReal != ddField.MaxReal)
					{
						attributeNames.Add(rsMgr.GetText("MaxSizeDateReal"));
						attributeValues.Add(ddField.MaxReal.ToString());
						attributePreviousValues.Add(maxReal.ToString());
					}
				}
			}

			if (ddField.InputSource != null &&
				ddField.InputSource.Trim() != inputSource)
			{
				attributeNames.Add(rsMgr.GetText("InputSource"));
				attributeValues.Add(ddField.InputSource.Trim());
				if (inputSource == null ||
					inputSource == "")
					attributePreviousValues.Add("User Provided");
				else
					attributePreviousValues.Add(inputSource);
			}
			else if (ddField.InputSource == null &&
				inputSource != null &&
				inputSource != "")
			{
				attributeNames.Add(rsMgr.GetText("InputSource"));
				attributeValues.Add("User Provided");
				attributePreviousValues.Add(inputSource);
			}

			// Names for the new format and picklist are looked up through their factories using
			// the incoming IDs.
			if (ddField.FormatID != OutputFormatID)
			{
				attributeNames.Add(rsMgr.GetText("Format"));
				attributeValues.Add(FormatFactory.GetFactory().GetFormat(DB, ddField.FormatID).Name);
				attributePreviousValues.Add(OutputFormat);
			}

			if (ddField.PicklistID != PicklistID)
			{
				attributeNames.Add(rsMgr.GetText("Format"));
				attributeValues.Add(PickListFactory.GetFactory().GetPickList(DB, ddField.PicklistID).Name);
				attributePreviousValues.Add(Picklist);
			}
		}

		/// <summary>
		/// Refuses to delete a field that any type uses, listing their names in the message: rows
		/// A, B and C give "A, B, and C", and a single row gives "A". Otherwise it reloads the
		/// field row and its attribute rows, marks them deleted and removes them in one
		/// transaction.
		/// </summary>
		public void Delete()
		{
			RWFortisType typeRW = new RWFortisType(DB);
			DataSet ds = typeRW.GetFieldUsage(Guid.Empty, ObjectID);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				string names = ds.Tables[0].Rows[0][1].ToString();
				int countType = (int)ds.Tables[0].Rows.Count;
				for (int t = 1; t < countType - 1; t++)
				{
					names += ", " + ds.Tables[0].Rows[t][1];
				}
				if (countType > 1)
				{
					names += ", and " + ds.Tables[0].Rows[countType - 1][1].ToString();
				}
				throw new OALSafeException(string.Format(DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText("FldDelUsage"),
					names));
			}

			DataTable[] tables = new DataTable[] { typedDS.FTBDDAttribute, typedDS.FTBDataDictionary };
			typedDS.FTBDataDictionary.Clear();
			GetDataSetRecords(typedDS, tables, typedDS.FTBDataDictionary.DDFieldIDColumn,
				FormatLiteral(ObjectID));

			if (typedDS.FTBDataDictionary.Rows.Count == 0)
				throw new OALException(ResourceMgr.GetInstance().GetText("DtDicFldNotFound"));

			typedDS.FTBDataDictionary.Rows[0].Delete();
			foreach (DataRow row in typedDS.FTBDDAttribute.Rows)
				row.Delete();

			using (TransactionScope ts = new TransactionScope(scopeOption, options))
			{
				// Results follow the order of tables, so ret[1] is the count for the
				// FTBDataDictionary row, which must be exactly one.
				int[] ret = DeleteDataTableRecords(tables, new DataColumn[] { typedDS.FTBDataDictionary.DDFieldIDColumn });
				if (ret[1] != 1)
					throw new OALException(ResourceMgr.GetInstance().GetText("DelRec"));

				AuditEvent(ObjectTypes.DataDictionary, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent.DataDictionaryDelete);

				ts.Complete();
			}
		}

		/// <summary>
		/// Returns a FieldType filter fragment, with n the enum value of type: " WHERE(... = n)"
		/// for the first condition, or " OR(... = n)" once a WHERE has been added.
		/// </summary>
		private StringBuilder appendStmt(bool whereAdded, DataDictionaryTypes type)
		{
			StringBuilder sb = new StringBuilder("");
			if (whereAdded == true)
			{
				sb.Append(" OR(" + FormatColumnname(typedDS.FTBDataDictionary.TableName, typedDS.FTBDataDictionary.FieldTypeColumn.ColumnName) + " = " + FormatLiteral((int)type) + ")");
			}
			else
			{
				sb.Append(" WHERE(" + FormatColumnname(typedDS.FTBDataDictionary.TableName, typedDS.FTBDataDictionary.FieldTypeColumn.ColumnName) + " = " + FormatLiteral((int)type) + ")");
			}

			return sb;
		}
		#endregion

		#region Data Dictionary Usage...
		/// <summary>
		/// Returns an Array of the field usage
		/// </summary>
		/// <returns>An Array of the field usage</returns>
		public Usage[] GetUsage(Guid guidFieldID, Guid guidDDFieldID)
		{
			// Each row from GetFieldUsage supplies the ID in column 0, the name in column 1 and a
			// "Type" column. One Usage is produced per path from GetTypePaths, and a type with no
			// path gets a single entry under the admin root node followed by its type text.
			ArrayList alField = new ArrayList();
			RWFortisType typeRW = new RWFortisType(DB);
			DataSet ds = typeRW.GetFieldUsage(guidFieldID, guidDDFieldID);

			for (int t = 0; t < ds.Tables[0].Rows.Count; t++)
			{
				string[] paths = typeRW.GetTypePaths((Guid)ds.Tables[0].Rows[t][0]);
				foreach (string path in paths)
				{
					Usage objUsage = new Usage();
					objUsage.ObjectID = (Guid)ds.Tables[0].Rows[t][0];
					objUsage.ObjectName = (string)ds.Tables[0].Rows[t][1];
					objUsage.ObjectPath = path;
					objUsage.ObjectType = (string)ds.Tables[0].Rows[t]["Type"];
					alField.Add(objUsage);
				}

				if (paths.Length <= 0)
				{
					Usage objUsage = new Usage();
					objUsage.ObjectID = (Guid)ds.Tables[0].Rows[t][0];
					objUsage.ObjectName = (string)ds.Tables[0].Rows[t][1];
					objUsage.ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + (string)ds.Tables[0].Rows[t]["Type"];
					objUsage.ObjectType = (string)ds.Tables[0].Rows[t]["Type"];
					alField.Add(objUsage);
				}
			}

			Usage[] objArrField = new Usage[alField.Count];

			for (int k = 0; k < alField.Count; k++)
			{
				objArrField[k] = (Usage)alField[k];
			}

			return objArrField;
		}

		internal Usage[] GetPickListUsage(Guid guidPickListID)
		{
			// Joins the dictionary and attribute tables on DDFieldID and keeps fields whose
			// PicklistID matches; each result gets the same fixed path and type text.
			object[][] rows = GetRows(
					new DataTable[] { typedDS.FTBDataDictionary, typedDS.FTBDDAttribute },
					new DataColumn[] { typedDS.FTBDataDictionary.DDFieldIDColumn, typedDS.FTBDataDictionary.FieldNameColumn },
					new DataColumn[] { typedDS.FTBDDAttribute.PicklistIDColumn },
					new string[] { FormatLiteral(guidPickListID) },
					null,
					typedDS.FTBDataDictionary.DDFieldIDColumn,
					null,
					true,
					Logical.And
					);

			Usage[] usages = new Usage[rows.GetLength(0)];
			for (int r = 0; r < rows.GetLength(0); r++)
			{
				usages[r] = new Usage();
				usages[r].ObjectID = (Guid)rows[r][0];
				usages[r].ObjectName = (string)rows[r][1];
				usages[r].ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.GetInstance().GetText("TypeFieldObject");
				usages[r].ObjectType = ResourceMgr.GetInstance().GetText("TypeFieldObject");
			}

			return usages;
		}

		/// <summary>
		/// Determines if a picklist is used by fields in the dictionary.
		/// </summary>
		/// <param name="pickListID">The Guid of the picklist to check</param>
		internal bool IsPickListUsed(Guid pickListID)
		{
			Guid[] ids = GetIDs(typedDS.FTBDDAttribute, typedDS.FTBDDAttribute.DDFieldIDColumn,
				typedDS.FTBDDAttribute.PicklistIDColumn, FormatLiteral(pickListID));
			return ids.Length > 0;
		}

		/// <summary>
		/// Determines if a format is used by fields in the dictionary.
		/// </summary>
		/// <param name="formatID">The Guid of the format to check</param>
		internal bool IsFormatUsed(Guid formatID)
		{
			// Matches fields whose input format or output format equals formatID, with the two
			// conditions joined by OR.
			Guid[] ids = GetIDs(typedDS.FTBDDAttribute, typedDS.FTBDDAttribute.DDFieldIDColumn,
				new DataColumn[] { typedDS.FTBDDAttribute.InputFormatIDColumn, typedDS.FTBDDAttribute.OutputFormatIDColumn },
				new string[] { FormatLiteral(formatID), FormatLiteral(formatID) }, new string[] { Logical.Or.ToString() },
				new string[] { "=", "=" }, "", false);
			return ids.Length > 0;
		}

        /// <summary>
        /// Runs two queries. The first collects the DDFieldIDs whose input or output format equals
        /// the ID into a one-column table; the second reads the ID and field name of those fields
        /// from FTBDataDictionary. Each becomes a Usage with the fixed field path.
        /// </summary>
        internal System.Collections.ArrayList GetDataDictionaryByFormatID(Guid guidFomatMaskID)
		{
		    object[][] rows = GetRows(
					new DataTable[] { typedDS.FTBDDAttribute },
					new DataColumn[] { typedDS.FTBDDAttribute.DDFieldIDColumn },
					new DataColumn[] { typedDS.FTBDDAttribute.InputFormatIDColumn, typedDS.FTBDDAttribute.OutputFormatIDColumn },
					new string[] { FormatLiteral(guidFomatMaskID), FormatLiteral(guidFomatMaskID) },
					null,
					null,
					null,
					true,
					Logical.Or
					);

			DataTable ddIds = new DataTable();
			DataSet ds = new DataSet();

			ddIds.Columns.Add("DDFieldID", typeof(Guid));  

			for (int r = 0; r < rows.GetLength(0); r++)
			{
			    DataRow dataRow = ddIds.NewRow();
                dataRow[0] = (System.Guid)rows[r][0];
				
                ddIds.Rows.Add(dataRow);
			}

            GetRecords(ds, typedDS.FTBDataDictionary, typedDS.FTBDataDictionary.TableName,
                                        new DataColumn[] { typedDS.FTBDataDictionary.DDFieldIDColumn, typedDS.FTBDataDictionary.FieldNameColumn },
                                        null, true, typedDS.FTBDataDictionary.DDFieldIDColumn, ddIds.Rows, 0);

			System.Collections.ArrayList alUsages = new System.Collections.ArrayList();
            for (int x = 0; x < rows.GetLength(0); x++)
            {
                Usage objUsage = new Usage();
                objUsage.ObjectID = (System.Guid)ds.Tables[0].Rows[x][0];
                objUsage.ObjectName = (System.String)ds.Tables[0].Rows[x][1];
                objUsage.ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.GetInstance().GetText("TypeFieldObject");
                objUsage.ObjectType = ResourceMgr.GetInstance().GetText("TypeFieldObject");
                alUsages.Add(objUsage);
            }
		    return alUsages;
		}

		public Usage[] GetGVUsage(Guid guidGlobalVariableID)
		{
			// Finds fields whose attribute InputSource equals the literal of guidGlobalVariableID,
			// returning each with the fixed field path and type text.
			object[][] rows = GetRows(
				new DataTable[] { typedDS.FTBDataDictionary, typedDS.FTBDDAttribute },
				new DataColumn[] { typedDS.FTBDataDictionary.DDFieldIDColumn, typedDS.FTBDataDictionary.FieldNameColumn },
				new DataColumn[] { typedDS.FTBDDAttribute.InputSourceColumn },
				new string[] { FormatLiteral(guidGlobalVariableID) },
				null,
				typedDS.FTBDataDictionary.DDFieldIDColumn,
				null,
				false,
				Logical.And
				);

			Usage[] usages = new Usage[rows.GetLength(0)];
			for (int r = 0; r < rows.GetLength(0); r++)
			{
				usages[r] = new Usage();
				usages[r].ObjectID = (Guid)rows[r][0];
				usages[r].ObjectName = (string)rows[r][1];
				usages[r].ObjectPath = ResourceMgr.GetInstance().GetText("AdminRootNode") + "\\" + ResourceMgr.GetInstance().GetText("TypeFieldObject");
				usages[r].ObjectType = ResourceMgr.GetInstance().GetText("TypeFieldObject");
			}

			return usages;
		}
		#endregion
	}
}
