/*
 * Stores and reads per-object security records, each holding an object, its access list, an
 * optional owner and an object type, and models the data-dictionary metadata of fields and field
 * groups. ObjectSecurity works through one typed dataset: add and update calls first replace an
 * empty list id with ACL.DefaultACL and an invalid one with the default after logging, then write
 * a single row. Methods taking useSystemDB switch the inherited UseSystemDatabase flag for the
 * call and restore it in a finally block. ACLPermissions maps user ids to permission byte arrays.
 * Field loads its settings from dictionary rows, and a matching field-attribute row replaces the
 * dictionary values; FieldGroup collects fields whose view names take the group's table as prefix.
 */
using System;
using System.Collections;
using System.Data;
using DORLERIA.Fortis.Server.ResourceMgr;
using ObjectAccessLayer;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// Manages the Security of Objects
	/// </summary>
	public class ObjectSecurity : DataAccessBase
	{
		/// <summary>
		/// The same instance is handed to the base class, so base reads and writes fill these
		/// tables; each write method clears the table before building its row.
		/// </summary>
		private ObjectSecurityDS	typedDS;
		
		/// <summary>
		/// Private so the other constructors can create the dataset once and share it between the
		/// base class and typedDS.
		/// </summary>
		private ObjectSecurity(Database db, ObjectSecurityDS SecDS) : base(db, SecDS)
		{
			typedDS = SecDS;
		}
		internal ObjectSecurity(Database db) : this(db, new ObjectSecurityDS())
		{
		}
		/// <summary>
		/// Sets the instance's default database choice, which methods taking useSystemDB override
		/// only for the length of their call.
		/// </summary>
		internal ObjectSecurity(Database db, bool useSystemDB) : this(db, new ObjectSecurityDS())
		{
			UseSystemDatabase = useSystemDB;
		}

		/// <summary>
		/// Returns the OwnerID of the row whose ObjectID equals the formatted literal of objectID.
		/// </summary>
		internal Guid GetOwner(Guid objectID)
		{
			return GetID(typedDS.FTBObjectSecurity, typedDS.FTBObjectSecurity.OwnerIDColumn, 
						 typedDS.FTBObjectSecurity.ObjectIDColumn, FormatLiteral(objectID));
		}
		internal Guid GetACL(Guid objectID)
		{
			return GetID(typedDS.FTBObjectSecurity, typedDS.FTBObjectSecurity.ListIDColumn, 
				         typedDS.FTBObjectSecurity.ObjectIDColumn, FormatLiteral(objectID));
		}
		/// <summary>
		/// Builds two "=" conditions joined by And, so listID L and type 3 select rows where ListID
		/// = L and ObjectType = 3, returning their ObjectIDs.
		/// </summary>
		internal Guid[] GetObjectIDs(Guid listID, int type)
		{
			return GetIDs(typedDS.FTBObjectSecurity, typedDS.FTBObjectSecurity.ObjectIDColumn,
						  new DataColumn[] {typedDS.FTBObjectSecurity.ListIDColumn, typedDS.FTBObjectSecurity.ObjectTypeColumn},
						  new string[]	 {FormatLiteral(listID), FormatLiteral(type)}, new string[] {Logical.And.ToString()},
						  new string[] {"=", "="}, null, false);
		}
		/// <summary>
		/// Selects ObjectID and ObjectType for rows using listID, passes the ObjectType column name
		/// as the grouping column, and labels the result "Usage".
		/// </summary>
		internal DataSet GetACLUsage(Guid listID)
		{
			string	groupCol  = typedDS.FTBObjectSecurity.ObjectTypeColumn.ColumnName;
			string	selection = "Usage";
			
			return	GetRecords(typedDS.FTBObjectSecurity, selection, 
							   new DataColumn[] {typedDS.FTBObjectSecurity.ObjectIDColumn, 
												 typedDS.FTBObjectSecurity.ObjectTypeColumn},
							   new DataColumn[] {typedDS.FTBObjectSecurity.ListIDColumn}, 
							   new string[]  	{FormatLiteral(listID)}, null, groupCol, false);
		}
		/// <summary>
		/// The ACL is built with Guid.Empty only to reach IsACLValid. An invalid id is logged and
		/// replaced by ACL.DefaultACL rather than thrown, so callers always go on with some list
		/// id.
		/// </summary>
		private Guid validateListID(Guid listID)
		{
			ACL acl = new ACL(DB, Guid.Empty);

			if (!acl.IsACLValid(listID))
			{
				LogManager.LogError(new OALException(ResourceMgr.GetInstance().GetText("InvACL")));
				return ACL.DefaultACL;
			}
			return listID;
		}
		/// <summary>
		/// Returns 0 when the insert reports exactly 1 for the security table and -1 for any other
		/// count.
		/// </summary>
		internal int AddSecurityRecord(Guid objectID, Guid listID, Guid ownerID, DORLERIAObjectType type, bool useSystemDB)
		{
			ObjectSecurityDS.FTBObjectSecurityRow	row;

			// Empties every table of the dataset, so the security table holds only the row built
			// below when it is inserted.
			typedDS.Clear();
			if (listID == Guid.Empty)
			{
				// If they didn't specify a list check our base permission/security system.
				// If there is no base system established bail, security is WIDE OPEN assumed in this case.
				listID = ACL.DefaultACL;
			}
			else
			{
				listID = validateListID(listID);
			}

			// The typed add overload takes a Guid owner, so an empty owner goes through ItemArray
			// to store DBNull; the order is object, list, owner, type.
			if (ownerID == Guid.Empty)
			{
				row = (ObjectSecurityDS.FTBObjectSecurityRow) typedDS.FTBObjectSecurity.NewRow();
				row.ItemArray = new object[] {objectID, listID, DBNull.Value, type};
				typedDS.FTBObjectSecurity.AddFTBObjectSecurityRow(row);
			}
			else
			{
				// The typed overload needs the object type as a short.
				typedDS.FTBObjectSecurity.AddFTBObjectSecurityRow(objectID, listID, 
																  ownerID, (short) type);
			}

			// The saved flag is put back in finally, so the instance default survives even when
			// the insert throws.
			bool	oldUseSystemDB = UseSystemDatabase;

			try
			{
				UseSystemDatabase = useSystemDB;
				if (InsertDataTableRecords(new DataTable[] {typedDS.FTBObjectSecurity}) [0] == 1)
					return 0;
				else
					return -1;
			}
			finally
			{
				UseSystemDatabase = oldUseSystemDB;
			}
		}
		/// <summary>
		/// Acts as an upsert: it reads the current row by ObjectID and rewrites its list and owner,
		/// or adds a record when no single row matches. Returns 0 when exactly one row is updated,
		/// else -1.
		/// </summary>
		internal int UpdateSecurityRecord(Guid objectID, Guid listID, Guid ownerID, DORLERIAObjectType type, bool useSystemDB)
		{
			bool	oldUseSystemDB = UseSystemDatabase;

			try
			{
				UseSystemDatabase = useSystemDB;

				// Only the security table is cleared, so the fill below leaves just the rows for
				// objectID.
				typedDS.FTBObjectSecurity.Clear();
				GetDataSetRecords(typedDS, new DataTable[] {typedDS.FTBObjectSecurity},
								  typedDS.FTBObjectSecurity.ObjectIDColumn, FormatLiteral(objectID));
				// Any count other than one, zero included, goes to AddSecurityRecord; that call
				// sets and restores the flag itself, and the outer finally then restores the value
				// saved here.
				if (typedDS.FTBObjectSecurity.Rows.Count != 1)				// We a new object since the object is not found!
				{
					// Lowest level of self containment possible. If its not there, add it.
					return AddSecurityRecord(objectID, listID, ownerID, type, useSystemDB);
				}

				if (listID == Guid.Empty)
				{
					// If they didn't specify a list check our base permission/security system.
					// If there is no base system established bail, security is WIDE OPEN assumed in this case.
					listID = ACL.DefaultACL;
				}
				else
				{
					listID = validateListID(listID);
				}
				if (ownerID == Guid.Empty)
				{
					// The column order matches AddSecurityRecord; an empty owner is again stored
					// as DBNull.
					typedDS.FTBObjectSecurity[0].ItemArray = new object[] {objectID, listID, DBNull.Value, type};
				}
				else
				{
					typedDS.FTBObjectSecurity[0].ItemArray = new object[] {objectID, listID, ownerID, type};
				}

				// Writes only ListID and OwnerID, keyed on ObjectID, so the object type in the row
				// is not part of the update.
				int[]	results = UpdateDataTableRecords(new DataTable[] {typedDS.FTBObjectSecurity}, 
														 new string[] {typedDS.FTBObjectSecurity.TableName},
														 new DataColumn[] {typedDS.FTBObjectSecurity.ListIDColumn, 
																		   typedDS.FTBObjectSecurity.OwnerIDColumn},
														 new DataColumn[] {typedDS.FTBObjectSecurity.ObjectIDColumn});
				if (results[0] == 1)
					return 0;
				else
					return -1;
			}
			finally
			{
				UseSystemDatabase = oldUseSystemDB;
			}
		}
		/// <summary>
		/// Moves every record using oldListID onto newListID. An invalid new list becomes
		/// ACL.DefaultACL, and the base result is returned as is, not mapped to 0/-1.
		/// </summary>
		internal int ReplaceACL(Guid oldListID, Guid newListID)
		{
			newListID = validateListID(newListID);

			int		retVal = UpdateDataTableRecords(typedDS.FTBObjectSecurity, 
													new string[] {typedDS.FTBObjectSecurity.ListIDColumn.ColumnName}, 
													new string[] {FormatLiteral(newListID)}, 
													new string[] {typedDS.FTBObjectSecurity.ListIDColumn.ColumnName}, 
													new string[] 	 {FormatLiteral(oldListID)});
			return retVal;
		}
		/// <summary>
		/// Deletes by ObjectID and returns 0 only when exactly one row is reported deleted.
		/// </summary>
		internal int DeleteSecurityRecord(Guid objectID, bool useSystemDB)
		{
			bool	oldUseSystemDB = UseSystemDatabase;

			try
			{
				UseSystemDatabase = useSystemDB;

				int[]	results = DeleteDataTableRecords(new string[] {typedDS.FTBObjectSecurity.TableName}, 
														 new string[] {typedDS.FTBObjectSecurity.ObjectIDColumn.ColumnName}, 
														 new string[] 	 {FormatLiteral(objectID)});
				if (results[0] == 1)
					return 0;
				else
					return -1;
			}
			finally
			{
				UseSystemDatabase = oldUseSystemDB;
			}
		}
		/// <summary>
        /// Reads the permissions of every user for the object specified
        /// into the list supplied.
		/// </summary>
		/// <param name="id">The object id</param>
		/// <param name="permissionsList">The list that receives the permissions</param>
		/// <returns>The number of permission sets read</returns>
		public int GetPermissions(Guid id, ACLPermissions permissionsList)
		{
			// Counts the rows added to permissionsList, which is the returned value.
			int		cnt = 0;
			bool	oldUseSystemDB = UseSystemDatabase;

			try
			{
				IDataParameter[]	parms = GetParameterArray(1);

				// The single @objectID parameter selects the object; the result lands in a fresh
				// DataSet, not in typedDS.
				parms[0] = GetParameter("@objectID", id);
				string		parmTblName = typedDS.fsp_GetACLPermissions.TableName;
				DataSet		dataSet = new DataSet(typedDS.fsp_GetACLPermissions.TableName);

				GetRecords(dataSet, parmTblName, new string[] {typedDS.fsp_GetACLPermissions.TableName}, parms);

				for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{
					Guid	uID = (Guid) dataSet.Tables[0].Rows[i][typedDS.fsp_GetACLPermissions.UserIDColumn.ColumnName];
					
					// Stores one entry per returned row; because ACLPermissions is a SortedList, a
					// user id appearing twice makes SortedList.Add throw.
					permissionsList.Add(uID, dataSet.Tables[0].Rows[i][typedDS.fsp_GetACLPermissions.PermissionsColumn.ColumnName]);
					cnt++;
				}
				return cnt;
			}
			finally
			{
				UseSystemDatabase = oldUseSystemDB;
			}
		}
		/// <summary>
		/// Returns the current user's permissions for the object identified by the id specified.
		/// </summary>
		/// <param name="id">The object id</param>
		public byte[] GetPermissions(Guid id)
		{
			bool	oldUseSystemDB = UseSystemDatabase;

			try
			{
				// Three parameters: the object, the current user's id and the system object owner
				// id.
				IDataParameter[]	parms = GetParameterArray(3);

				parms[0] = GetParameter("@objectID", id);
				parms[1] = GetParameter("@userID", DB.User.ID);
				parms[2] = GetParameter("@systemOwner", UserGrp.SystemObjectOwnerID);

				string	parmTblName = typedDS.fsp_GetUsersACLPermissions.TableName;
				DataSet	dataSet = new DataSet(typedDS.fsp_GetUsersACLPermissions.TableName);

				GetRecords(dataSet, parmTblName, new string[] {typedDS.fsp_GetUsersACLPermissions.TableName}, parms);

				// Zero returned rows leave this value unchanged as the result.
				byte[]	permissions = ACL.NoPermissions;

				for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
				{	
					// Each row's bytes are OR-ed into the result position by position, so a bit
					// set in any row is set in the result: rows {0x01,0x00} and {0x04,0x02} give
					// {0x05,0x02}.
					byte[]	uPerms = (byte[]) dataSet.Tables[0].Rows[i][typedDS.fsp_GetUsersACLPermissions.PermissionsColumn.ColumnName];

					int		j = 0;

					foreach (byte uByte in uPerms)
					{
						permissions[j++] |= uByte;
					}
				}
				return permissions;
			}
			finally
			{
				UseSystemDatabase = oldUseSystemDB;
			}
		}
	}

	/// <summary>
	/// This class is used to associate user permissions with an ACLObject
	/// It's implementation is a sorted list, but is wrapped in case there is
	/// a need for a future extension.
	/// </summary>
	public class ACLPermissions : SortedList
	{
		/// <summary>
		/// Add a userID and its permission set to the ACLObject
		/// </summary>
		/// <param name="key">The User's ID</param>
		/// <param name="value">The User's Permissions</param>
		public void Add(Guid key, byte[] value)
		{
			// Keys are user ids; like SortedList.Add, this throws when the key is already present.
			base.Add(key, value);
		}

		/// <summary>
		/// Access a User's permission or null if one has not been set.
		/// </summary>
		public byte[] this[object key]
		{
			get
			{
				// Contains is checked first so an absent user yields null; the cast expects every
				// stored value to be a byte array.
				if (Contains(key))
					return (byte[]) base[key];
				else
					return null;
			}
			// Unlike Add, the setter adds a missing key or replaces an existing value.
			set { base[key] = value; }
		}
	}

	/// <summary>
	/// Field is the base object to manage a database field that 
	/// has been established in the DORLERIA Shared Database.
	/// </summary>
	public class Field : TypeBase
	{
		/// <summary>
		/// Builds a field straight from a DataColumn with empty object and dictionary ids; object
		/// name, column name and view name all take the column name, and attributes stay 0.
		/// </summary>
		internal static Field	SetTempPrimaryFld(Database db, DataColumn col)
		{
			Field	fld= new Field(db);

			fld.ObjectType = DORLERIAObjectType.Field;
			fld.ObjectID   = fld.ddFieldID = Guid.Empty;
			fld.ObjectName = fld.columnName  = fld.columnViewName = col.ColumnName;
 
			return fld;
		}

		private System.Guid		ddFieldID;
		private string  		columnName;
		private string  		columnViewName;
		private string		dataType;
		private string  		inputSource;
		private int     		size;
		private int     		precision;
		private int     		scale;
		/// <summary>
		/// Bit flags: 1 quick find, 2 unique, 4 required, 8 access, 32 nested picklist, 64 related.
		/// </summary>
		private int     		attributes;
		private int     		position;
		/// <summary>
		/// True only when both bounds for the field's data type group were present in the source
		/// row.
		/// </summary>
		private bool			useMinMax;
		private int     		minSize;
		private int     		maxSize;
		private DateTime		minDate;
		private DateTime 		maxDate;
		private double  		minReal;
		private double  		maxReal;
		private System.Guid	inputFormatID;
		private System.Guid	outputFormatID;
		private System.Guid	pickListID;
		private System.Guid	autoNumberID;
		
		private System.Guid	parentID;
		private System.Guid	fieldGroupID;
		private string			parentName;
		private System.Guid	nestedPicklistID;
		private System.Guid	nestedID;
		/// <summary>
		/// True when a field-attribute row replaced the dictionary settings.
		/// </summary>
		private bool			overridden;

		internal Field(Database db) : base(db)
		{
		}
		/// <summary>
		/// Loads the field from the given rows of the typed dataset and from its parent type.
		/// </summary>
		internal Field(Database db, FortisType type, TypeDS ds, int fieldRow, int dataDictRow) : base(db)
		{
			establishObject(type, ds, fieldRow, dataDictRow);
		}
		/// <summary>
		/// Builds the attribute bits from the flags: required plus unique gives 4 | 2 = 6. Format,
		/// picklist and limit fields keep their default values.
		/// </summary>
		internal Field (Database db, string colname, string dtype, int sz, int pz, int sc,
						bool required, bool quickfind, bool unique, bool access, bool related) : base(db)
		{
			columnName = colname;
			dataType   = dtype;
			size       = sz;
			precision  = pz;
			scale      = sc;
			if (required)
				attributes |= 4;
			if (quickfind)
				attributes |= 1;
			if (unique)
				attributes |= 2;
			if (access)
				attributes |= 8;
			if (related)
				attributes |= 64;
		}
		internal System.Guid		DDFieldID			{ get { return ddFieldID; } }
		internal System.Guid		FieldGroupID		{ get { return fieldGroupID; } }
		internal string	  	ColumnName			{ get { return columnName; } }
		internal string	  	ColumnViewName		{ get { return columnViewName; } }
		internal string	  	DataType				{ get { return dataType; } }
		internal string	  	InputSource			{ get { return inputSource; } }
		internal int    	  	Size					{ get { return size; } }
		internal int    	  	Precision			{ get { return precision; } }
		internal int    	  	Scale					{ get { return scale; } }
		internal int    	  	Attributes			{ get { return attributes;} }
		internal int    	  	Position				{ get { return position; } }
		internal bool     		QuickFind			{ get { return (attributes & 1) == 1; } }
		internal bool     		Unique				{ get { return (attributes & 2) == 2; } }
		internal bool     		Required			{ get { return (attributes & 4) == 4; } }
		internal bool     		AccessField			{ get { return (attributes & 8) == 8; } }
		internal bool			Related				{ get { return (attributes & 64) == 64; } }
		internal bool      		IsSystemEntered		
		{ 
			// Any non-empty input source other than "User Provided" counts as system entered; null
			// and "" do not.
			get {	if (InputSource != null && InputSource != "" && InputSource != "User Provided")
						return true;
					else
						return false;
				}
		}
		internal bool			HasNestedPicklistAssociation	{ get { return ((attributes & 32) == 32); } }
		internal bool			IsAutoNumber		{ get { return (autoNumberID != Guid.Empty); } }
		internal Guid			AutoNumberID		{ get { return autoNumberID; } }
		internal string			AutoNumber			{ get { return ""; } }
		internal bool			IsGroupMember		{ get { return false; } }
		/// <summary>
		/// True when either a plain or a nested picklist id is set.
		/// </summary>
		internal bool			HasPicklist			{ get { return (nestedPicklistID != Guid.Empty
																	|| pickListID != Guid.Empty); } }
		/// <summary>
		/// Creates a new Picklist on each read; an empty id gives null.
		/// </summary>
		internal Picklist		PicklistObject			{ get { if (pickListID == Guid.Empty)
																	return null;
																else
																	return new Picklist(DB, pickListID); } }
		internal string			PicklistName			{ get { if (pickListID == Guid.Empty)
																	return "";
																else
																	return Picklist.GetName(DB, pickListID); } }
		internal Guid			PicklistID				{ get { return pickListID; } }
		internal Guid			NestedID				{ get { return (nestedID); } }
		internal Guid			NestedPicklistID		{ get { return (nestedPicklistID); } }
		internal bool			HasInputFormat		{ get { return (inputFormatID != Guid.Empty); } }
		internal Guid			InputFormatID		{ get { return inputFormatID; } }
		internal string			InputFormat			{ get { if (inputFormatID == Guid.Empty)
																	return "";
																else
																	return Format.GetName(DB, inputFormatID); } }
		internal string			InputFormatMask		{ get { if (inputFormatID == Guid.Empty)
																	return "";
																else
																	return Format.GetMask(DB, inputFormatID); } }
		internal bool			HasOutputFormat		{ get { return true; } }
		internal Guid			OutputFormatID		{ get { return outputFormatID; } }
		internal string			OutputFormat		{ get { if (outputFormatID == Guid.Empty)
																	return "";
																else
																	return Format.GetName(DB, outputFormatID); } }
		internal string			OutputFormatMask	{ get { if (outputFormatID == Guid.Empty)
																	return "";
																else
																	return Format.GetMask(DB, outputFormatID); } }
		internal string			FormatMaskDescription	
		{ 
			get 
			{
				if (outputFormatID == Guid.Empty)
					return "";
				else
					return Format.GetDescription(DB, outputFormatID);
			}
		}
		internal Guid	ParentID					{ get { return parentID; } }
		internal string	ParentName					{ get { return parentName; } }
		internal bool 	UseMinMax					{ get { return useMinMax; } }
		internal int  	MinSize						{ get { return minSize; } }
		internal int  	MaxSize						{ get { return maxSize; } }
		internal DateTime MinDate					{ get { return minDate; } }
		internal DateTime MaxDate					{ get { return maxDate; } }
		internal double	MinReal						{ get { return minReal; } }
		internal double	MaxReal						{ get { return maxReal; } }		
		internal bool	Overridden					{ get { return overridden; } }		
       

		/// <summary>
		/// Identity, position and group come from the field row, and the descriptive data from the
		/// data-dictionary row. dataType must be set before the attribute methods, which branch on
		/// it, and ObjectID before setOverriddenAttributes, which matches on it.
		/// </summary>
		private void establishObject(FortisType type, TypeDS ds, int fieldRow, int dataDictRow)
		{
			TypeDS.fvw_DataDictionaryRow	drow = ds.fvw_DataDictionary[dataDictRow];

			ObjectType			 = DORLERIAObjectType.Field;
			ObjectID			 = ds.FTBField[fieldRow].FieldID;
			ObjectName			 = drow.FieldName;
			if (!drow.IsDescriptionNull())
				ObjectDescription = drow.Description;
			else
				ObjectDescription = "";
			ObjectDateCreated  = drow.DateCreated;
			ObjectDateModified = drow.DateModified;

			ddFieldID	 	   = ds.FTBField[fieldRow].DDFieldID;	                
			columnName	       = drow.ColumnName;
			dataType		   = drow.DataType;

			parentID		   = type.ID;
			parentName		   = type.Name;
			size			   = drow.Size;
			precision		   = drow.Precision;
			scale			   = drow.Scale;

			position		   = ds.FTBField[fieldRow].Position;
			// A grouped field keeps the bare column name until SetColumnViewName adds the group's
			// table; an ungrouped one takes the type's table at once, so table T and column C give
			// "T.C".
			if (!ds.FTBField[fieldRow].IsFieldGroupIDNull())
			{
				fieldGroupID	 = ds.FTBField[fieldRow].FieldGroupID;
				columnViewName	 = columnName;
			}
			else
			{
				fieldGroupID	 = Guid.Empty;
				columnViewName	 = type.TableName + "." + columnName;
			}
			// A null attribute value means no flags are set.
			if (ds.FTBField[fieldRow].IsAttributesNull())
				attributes	 = 0;
			else
				attributes	 = ds.FTBField[fieldRow].Attributes;

			// Dictionary limits, formats and picklist are applied only when no override row exists
			// for this field.
			overridden			   = setOverriddenAttributes(ds);
			if (!overridden)
				setAttributes(drow);

			nestedID		   = Guid.Empty;
			nestedPicklistID	   = Guid.Empty;	

			// Runs last, after ObjectID and the other identity fields are set.
			InitObjectPermissions();
		}
		/// <summary>
		/// Applies the override row. Limits are read by data type group: character and integer
		/// types use MinSize/MaxSize, date types MinDate/MaxDate, and currency, decimal and real
		/// types MinReal/MaxReal. A missing bound zeroes both limits, and any other type leaves
		/// them as they were.
		/// </summary>
		private void setAttributes(TypeDS.FTBFieldAttributeRow row)
		{
			if (row.IsInputSourceNull())
				inputSource				= "";
			else
				inputSource				= row.InputSource;

			useMinMax = false;
			if ((dataType == "Character") || (dataType == "Unicode Character"))
			{
				if (row.IsMinSizeNull() || row.IsMaxSizeNull())
				{
					minSize		   = 0;
					maxSize		   = 0;
				}
				else
				{
					minSize		   = row.MinSize;
					maxSize		   = row.MaxSize;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Integer") || (dataType == "Short Integer"))
			{
				if (row.IsMinSizeNull() || row.IsMaxSizeNull())
				{
					minSize		   = 0;
					maxSize		   = 0;
				}
				else
				{
					minSize		   = row.MinSize;
					maxSize		   = row.MaxSize;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Date") || (dataType == "Date/Time"))
			{
				if (row.IsMinDateNull() || row.IsMaxDateNull())
				{
					minDate		   = DateTime.MinValue;
					maxDate		   = DateTime.MinValue;
				}
				else
				{
					minDate		   = row.MinDate;
					maxDate		   = row.MaxDate;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Currency") || (dataType == "Decimal") || (dataType == "Real Number"))
			{
				if (row.IsMinRealNull() || row.IsMaxRealNull())
				{
					minReal		   = 0.00;
					maxReal		   = 0.00;
				}
				else
				{
					minReal		   = row.MinReal;
					maxReal		   = row.MaxReal;
					useMinMax	   = true;
				}
			}
			// A null or empty format, picklist or auto number id is stored as Guid.Empty.
			if (row.IsInputFormatIDNull() || row.InputFormatID == Guid.Empty)
				inputFormatID	   = Guid.Empty;
			else
				inputFormatID	   = row.InputFormatID;
			if (row.IsOutputFormatIDNull() || row.OutputFormatID == Guid.Empty)
				outputFormatID	   = Guid.Empty;
			else
				outputFormatID	   = row.OutputFormatID;
			if (row.IsPicklistIDNull() || row.PicklistID == Guid.Empty)
				pickListID		= Guid.Empty;
			else
				pickListID		= row.PicklistID;
			if (row.IsAutoNumberIDNull() || row.AutoNumberID == Guid.Empty)
				autoNumberID	= Guid.Empty;
			else
			{
				autoNumberID	= Guid.Empty;
			}
		}
		/// <summary>
		/// Same rules as the override version, read from the data-dictionary row instead.
		/// </summary>
		private void setAttributes(TypeDS.fvw_DataDictionaryRow row)
		{
			if (row.IsInputSourceNull())
				inputSource				= "";
			else
				inputSource				= row.InputSource;

			useMinMax = false;
			if ((dataType == "Character") || (dataType == "Unicode Character"))
			{
				if (row.IsMinSizeNull() || row.IsMaxSizeNull())
				{
					minSize		   = 0;
					maxSize		   = 0;
				}
				else
				{
					minSize		   = row.MinSize;
					maxSize		   = row.MaxSize;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Integer") || (dataType == "Short Integer"))
			{
				if (row.IsMinSizeNull() || row.IsMaxSizeNull())
				{
					minSize		   = 0;
					maxSize		   = 0;
				}
				else
				{
					minSize		   = row.MinSize;
					maxSize		   = row.MaxSize;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Date") || (dataType == "Date/Time"))
			{
				if (row.IsMinDateNull() || row.IsMaxDateNull())
				{
					minDate		   = DateTime.MinValue;
					maxDate		   = DateTime.MinValue;
				}
				else
				{
					minDate		   = row.MinDate;
					maxDate		   = row.MaxDate;
					useMinMax	   = true;
				}
			}
			else if ((dataType == "Currency") || (dataType == "Decimal") || (dataType == "Real Number"))
			{
				if (row.IsMinRealNull() || row.IsMaxRealNull())
				{
					minReal		   = 0.00;
					maxReal		   = 0.00;
				}
				else
				{
					minReal		   = row.MinReal;
					maxReal		   = row.MaxReal;
					useMinMax	   = true;
				}
			}
			if (row.IsInputFormatIDNull() || row.InputFormatID == Guid.Empty)
				inputFormatID	   = Guid.Empty;
			else
				inputFormatID	   = row.InputFormatID;
			if (row.IsOutputFormatIDNull() || row.OutputFormatID == Guid.Empty)
				outputFormatID	   = Guid.Empty;
			else
				outputFormatID	   = row.OutputFormatID;
			if (row.IsPicklistIDNull() || row.PicklistID == Guid.Empty)
				pickListID		= Guid.Empty;
			else
				pickListID		= row.PicklistID;
			if (row.IsAutoNumberIDNull() || row.AutoNumberID == Guid.Empty)
				autoNumberID	= Guid.Empty;
			else
			{
				autoNumberID	= Guid.Empty;
			}
		}
		/// <summary>
		/// Scans FTBFieldAttribute for the first row whose FieldID equals this field's ObjectID;
		/// when found, applies it and returns true.
		/// </summary>
		private bool setOverriddenAttributes(TypeDS typedDS)
		{
			TypeDS.FTBFieldAttributeRow row;
			bool	found = false;

			row = null;
			
			for (int i = 0; i < typedDS.FTBFieldAttribute.Rows.Count; i++)
			{
				// The as cast yields null for a row of another type, and that null is dereferenced
				// on the next line.
				row = typedDS.FTBFieldAttribute.Rows[i] as TypeDS.FTBFieldAttributeRow;
				if (row.FieldID == this.ObjectID)
				{
					found = true;
					break;
				}
			}

			if (!found || row == null)
				return false;
			else
			{
				setAttributes(row);
				return true;
			}
		}
		internal void SetColumnViewName(FieldGroup fieldGroup)
		{
			// Only a field in this group gets the group's table as prefix; other fields keep their
			// view name.
			if (fieldGroupID == fieldGroup.FieldGroupID)
				columnViewName = fieldGroup.TableName + "." + columnName;
		}
		/// <summary>
		/// Retrieves the full object 'path' e.g. Case/Case_ID as string.
		/// </summary>
		public override string GetPath()
		{
			// Joins the parent type name and this field's name with a slash.
			return ParentName + "/" + Name;
		}

		/// <summary>
		/// Builds an untyped DataColumn and keeps the data type name as an extended property, not
		/// as the column's DataType.
		/// </summary>
		internal DataColumn SetupDataColumnFromField()
		{
			DataColumn	col = new DataColumn(columnName);
			string		type = dataType;

			col.ExtendedProperties.Add("DataType", type);

			// MaxLength is limited only for character types, using the dictionary size.
			if ((type == "Character") || (type == "Unicode Character"))
				col.MaxLength       = size;
			// Precision and scale are kept as strings, and only for Decimal.
			if (type == "Decimal")
			{
				col.ExtendedProperties.Add("Precision", precision.ToString());
				col.ExtendedProperties.Add("Scale", scale.ToString());
			}
			// Nullability follows the required bit (4).
			if (Required)
				col.AllowDBNull = false;
			else
				col.AllowDBNull = true;

			// Unique is kept as an extended property, not as a constraint on the column.
			col.ExtendedProperties.Add("Unique", Unique);
			return col;
		}

		/// <summary>
		/// If the currently established user is the user's database administrator.
		/// return true immediately.
		/// If not, evaluate the permissions of this field.
		/// </summary>
		/// <param name="permission">the permission required</param>
		internal override bool HasPermission(ACL.Permission permission)
		{
			// A database admin passes every check before the field's permissions are read.
			if (DB.IsUserDBAdmin)
                return true;

			// Only Modify, View and Set are tested; any other permission value returns false.
			switch (permission)
			{
				case ACL.Permission.Modify:
					if (ACL.HasFieldModify(Permissions))
						return true;
					break;

				case ACL.Permission.View:
					if (ACL.HasFieldView(Permissions))
						return true;
					break;
	                    
				case ACL.Permission.Set:
					if (ACL.HasFieldSet(Permissions))
						return true;
					break;
			}
			return false;
		}

	}

	/// <summary>
	/// FieldGroup is the base object to manage a set of database fields that 
	/// have been associated within the DORLERIA Shared Database.
	/// </summary>
	public class FieldGroup
	{
		/// <summary>
		/// Identifies the group that fields match through their FieldGroupID in SetColumnViewName.
		/// </summary>
		private Guid		fieldGroupID;
		private Guid		parentTypeID;
		private string		name;
		private string		viewName;
		private string		tableName;
		/// <summary>
		/// Null until one of the SetFields overloads is called.
		/// </summary>
		private Field[]		fields;

		internal FieldGroup(Guid id, Guid pID, string n, string vn, string tn)
		{
			fieldGroupID   = id;
			parentTypeID   = pID;
			name		   = n;
			viewName	   = vn;
			tableName	   = tn;
			fields		   = null;
		}

		internal Guid    FieldGroupID		{ get { return fieldGroupID; } }
		internal Guid    ParentTypeID		{ get { return parentTypeID; } }
		internal string	 Name				{ get { return name; } }
		internal string	 ViewName			{ get { return viewName; } }
		internal string	 TableName			{ get { return tableName; } }
		internal Field[] Fields				{ get { return fields; } }

		/// <summary>
		/// Copies the list into a new array; an element that is not a Field makes the cast throw
		/// InvalidCastException.
		/// </summary>
		internal void SetFields(ArrayList fieldList)
		{
			fields				= new Field[fieldList.Count];
			for (int i = 0; i < fieldList.Count; i++)
			{
				fields[i]		= (Field) fieldList[i];
			}
		}
		/// <summary>
		/// Keeps the caller's array reference, so later changes to that array show through Fields.
		/// </summary>
		internal void SetFields(Field[] fieldList)
		{
			fields				= fieldList;
		}
	}
}
