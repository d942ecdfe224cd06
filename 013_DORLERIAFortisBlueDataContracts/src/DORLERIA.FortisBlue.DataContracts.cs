/*
 * Serializable data contracts that mirror objects from Server.DataContracts for
 * DataContractSerializer. Most classes have a parameterless constructor plus one that copies a
 * server object. That copy turns date values into strings and nested server arrays into arrays of
 * the matching types here, recursing through child folders. TypedObjectBase holds the shared
 * conversion step. Assigning its ObjFieldData or ObjFieldGroupData, which are not data members,
 * fills the serialized FieldData and FieldGroupData as a side effect, so the Folder constructors
 * route raw values through those setters. The conversion runs one way only: a deserialized object
 * carries just the string forms.
 */
namespace DORLERIA.FortisBlue.DataContracts
{
	/// <summary>
	/// Plain holder of identity, text and timestamp values. Name and Description start as empty
	/// strings, so a new instance serializes them as "" unless set to null, while ObjectBase starts
	/// them as null.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
    public class Base
	{		
		private System.Guid id;
		private string dateCreated;
		private string dateModified;		
		private string name = "";
		private string description = "";
		/// <summary>
		/// The setter and getter pass the caller's byte[] instance itself, so changes made to that
		/// array through any holder show up in all of them.
		/// </summary>
		private byte[] timestamp;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ID
		{
			get { return id; }
			set { id = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DateCreated
		{
			get { return this.dateCreated; }
			set { this.dateCreated = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DateModified
		{
			get { return this.dateModified; }
			set { this.dateModified = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public byte[] Timestamp
		{
			get { return this.timestamp;}
			set { this.timestamp = value; }
		}

	}

    /// <summary>
    /// Describes a database with optional folder and type lists. Each overload sets only the values
    /// it takes; the rest keep their defaults, which are 0 for DbType and Status and null for the
    /// arrays.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DatabaseInfo
    {
        private System.Guid _id;
        private string _name;
        private string _description;
        private int _status;
        private int _dbType;
        private Folder[] _folders;
        private TypeInfo[] _typeInfos;

        public DatabaseInfo()
        {
        }

        public DatabaseInfo(System.Guid id, string name, string description, int status)
        {
            _id = id;
            _name = name;
            _description = description;
            _status = status;
        }

        public DatabaseInfo(System.Guid id, string name, string description, int status, int dbType)
        {
            _id = id;
            _name = name;
            _description = description;
            _status = status;
            _dbType = dbType;
        }

        /// <summary>
        /// The passed array is stored by reference, not copied, so later edits to the caller's
        /// array appear in Folders.
        /// </summary>
        public DatabaseInfo(System.Guid id, string name, string description, int status, Folder[] folders)
        {
            _id = id;
            _name = name;
            _description = description;
            _status = status;
            _folders = folders;
        }

        public DatabaseInfo(System.Guid id, string name, string description, int status, Folder[] folders, TypeInfo[] typeInfos)
        {
            _id = id;
            _name = name;
            _description = description;
            _status = status;
            _folders = folders;
            _typeInfos = typeInfos;
        }

        /// <summary>
        /// Copies only ID, Name, Description and Status from the server object; DbType stays 0 and
        /// Folders and TypeInfos stay null. A null dbInfo throws NullReferenceException on the
        /// first read.
        /// </summary>
        public DatabaseInfo(Server.DataContracts.DatabaseInfo dbInfo)
        {
            _id = dbInfo.ID;
            _name = dbInfo.Name;
            _description = dbInfo.Description;
            _status = dbInfo.Status;
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public int Status
        {
            get { return this._status; }
            set { this._status = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public int DbType
        {
            get { return _dbType; }
            set { _dbType = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public Folder[] Folders
        {
            get { return _folders; }
            set { _folders = value; }
        }
		[System.Runtime.Serialization.DataMemberAttribute()]
        public TypeInfo[] TypeInfos
        {
            get { return _typeInfos; }
            set { _typeInfos = value; }
        }

    }

	/// <summary>
	/// Common state of stored objects: identity, dates held as text, a deletion marker, security
	/// policy values, a Permissions value and a timestamp. The dates are strings, so each
	/// converting constructor decides their text format.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class ObjectBase
	{		
 		private System.Guid id;
		private string name;
		private string description;
 		private string dateCreated;
		private string dateModified;
		/// <summary>
		/// The converting constructors shown fill this only when MarkedAsDeleted is true; otherwise
		/// it stays null.
		/// </summary>
		private string dateDeleted;
		private bool markedAsDeleted;
 		private System.Guid securityPolicyID;
		private string securityPolicyName;
 		private Permissions usersEffPerms;
		private byte[] timestamp;

		public ObjectBase()
		{
		}
  
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ID
		{
			get { return id; }
			set { id = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
						
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DateCreated
		{
			get { return dateCreated; }
			set { dateCreated = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DateModified
		{
			get { return dateModified; }
			set { dateModified = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DateDeleted
		{
			get { return dateDeleted; }
			set { dateDeleted = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool MarkedAsDeleted
		{
			get { return markedAsDeleted; }
			set { markedAsDeleted = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid SecurityPolicyID
		{
			get { return securityPolicyID; }
			set { securityPolicyID = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string SecurityPolicyName
		{
			get { return  securityPolicyName; }
			set { securityPolicyName = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public Permissions UsersEffPerms
		{
			get { return  usersEffPerms; }
			set { usersEffPerms = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public byte[] Timestamp
		{
			get { return this.timestamp;}
			set { this.timestamp = value; }
		}
	}

	/// <summary>
	/// Describes one field's type, flags, format text and limits. Limits come in three kinds, sizes
	/// as ints, dates as strings and reals as doubles, with UseMinMax carried alongside them as a
	/// separate flag.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class Field
	{		
		private System.Guid _id;
		private System.Guid _picklistID;
		private string _name;
		private string _dataType;
		private bool _readOnly;
		private bool _setPerm;
		private bool _required;
		private bool _unique;
		private string _formatMask;
		private string _formatDescription;
		private string _inputSource;
		private int _size;
		private int _precision;
		private int _scale;
		private bool _useMinMax;
		private int _minSize;
		private int _maxSize;
		private string _minDate;
		private string _maxDate;
		private double _minReal;
		private double _maxReal;
        
		public Field()
		{}

		/// <summary>
		/// Copies every server value one to one except MinDate and MaxDate, which become strings. A
		/// null field throws on the first read.
		/// </summary>
		public Field(Server.DataContracts.Field field)
		{
			_id = field.ID;
			_picklistID = field.PicklistID;
			_name = field.Name;
			_dataType = field.DataType;
			_readOnly = field.ReadOnly;
			_setPerm = field.SetPermission;
			_required = field.Required;
			_unique = field.Unique;
			_formatMask = field.FormatMask;
			_formatDescription = field.FormatDescription;
			_inputSource = field.InputSource;
			_useMinMax = field.UseMinMax;
			_minSize = field.MinSize;
			_maxSize = field.MaxSize;
			// The "R" pattern yields RFC 1123 text in invariant culture with a GMT suffix. That
			// shape differs from the unpadded year/month/day text that FieldGroupData and
			// TypedObjectBase produce and from the default ToString the folder constructors use,
			// so clients must expect each form where it occurs.
			_minDate = field.MinDate.ToString("R");
			_maxDate = field.MaxDate.ToString("R");
			_minReal = field.MinReal;
			_maxReal = field.MaxReal;
			_size = field.Size;
			_precision = field.Precision;
			_scale = field.Scale;
		}
  
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int Size
		{
			get { return _size; }
			set { _size = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int Precision
		{
			get { return _precision; }
			set { _precision = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int Scale
		{
			get { return _scale; }
			set { _scale = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool UseMinMax
		{
			get { return _useMinMax; }
			set { _useMinMax = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int MinSize
		{
			get { return _minSize; }
			set { _minSize = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int MaxSize
		{
			get { return _maxSize; }
			set { _maxSize = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string MaxDate
		{
			get { return _maxDate; }
			set { _maxDate = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string MinDate
		{
			get { return _minDate; }
			set { _minDate = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double MinReal
		{
			get { return _minReal; }
			set { _minReal = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double MaxReal
		{
			get { return _maxReal; }
			set { _maxReal = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ID
		{
			get { return _id;}
			set { _id = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid PicklistID
		{
			get { return _picklistID; }
			set { _picklistID = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool SetPermission
		{
			get { return _setPerm; }
			set { _setPerm = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool Required
		{
			get { return _required; }
			set { _required = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool Unique
		{
			get { return _unique; }
			set { _unique = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string FormatMask
		{
			get { return _formatMask; }
			set { _formatMask = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string FormatDescription
		{
			get { return _formatDescription; }
			set { _formatDescription = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string InputSource
		{
			get { return _inputSource; }
			set { _inputSource = value;}
		}
	}

	/// <summary>
	/// Named set of field definitions, each one a Field built from the server's list.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class FieldGroup
	{		
		private System.Guid _id;
		private string _name;
		private Field[] _fields;

        public FieldGroup()
		{}
  
		/// <summary>
		/// Converts each server field with the Field copy constructor, keeping order. When the
		/// server list is null or empty, Fields stays null rather than becoming an empty array, so
		/// readers must handle null.
		/// </summary>
		public FieldGroup(Server.DataContracts.FieldGroup fieldGroup)
		{
			_name = fieldGroup.Name;
			_id = fieldGroup.ID;

			if(fieldGroup.Fields != null && fieldGroup.Fields.Length > 0)
			{
				_fields = new Field[fieldGroup.Fields.Length];

				for(int i = 0; i < fieldGroup.Fields.Length; i++)
				{
					_fields[i] = new Field(fieldGroup.Fields[i]);
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid ID
		{
			get { return _id; }
			set { _id = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public Field[] Fields
		{
			get { return _fields; }
			set { _fields = value; }
		}
	}

	/// <summary>
	/// Field values of a group as text in a jagged array, with one inner array per entry of the
	/// server's FieldData at the same index.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class FieldGroupData
	{
		private string _name;
		private string[][] _fieldData;

		public FieldGroupData()
		{}
  
		/// <summary>
		/// The outer array keeps the server length, and an inner array is only created for a
		/// non-null, non-empty server entry. For example, server entries of lengths 2, 0 and null
		/// give an outer array of three: a string[2] first and null in the other two slots.
		/// </summary>
		public FieldGroupData(Server.DataContracts.FieldGroupData fldGrData)
		{
			_name = fldGrData.Name;

			if(fldGrData.FieldData != null && fldGrData.FieldData.Length > 0)
			{
				_fieldData = new string[fldGrData.FieldData.Length][];

				for(int i = 0; i < fldGrData.FieldData.Length; i++)
				{
					if(fldGrData.FieldData[i] != null && fldGrData.FieldData[i].Length > 0)
					{
						_fieldData[i] = new string[fldGrData.FieldData[i].Length];

						for(int j = 0; j < fldGrData.FieldData[i].Length; j++)
						{
							// Field values are checked by exact runtime type, so only a DateTime
							// gets the compact form and every other value goes through its own
							// ToString(). A null entry in a row stays null in the output row.
							if(fldGrData.FieldData[i][j] == null)
								continue;
							if(fldGrData.FieldData[i][j].GetType() == typeof(System.DateTime))
							{
								// Each component goes through int.ToString with no padding, so
								// month 3, day 7 at 9:05:02 becomes .../3/7 9:5:2. Milliseconds
								// and the DateTime kind are dropped.
								_fieldData[i][j] = 
									((System.DateTime)fldGrData.FieldData[i][j]).Year.ToString() + "/" + 
									((System.DateTime)fldGrData.FieldData[i][j]).Month.ToString() + "/" + 
									((System.DateTime)fldGrData.FieldData[i][j]).Day.ToString()+ " " + 
									((System.DateTime)fldGrData.FieldData[i][j]).Hour.ToString() + ":" + 
									((System.DateTime)fldGrData.FieldData[i][j]).Minute.ToString() + ":" + 
									((System.DateTime)fldGrData.FieldData[i][j]).Second.ToString();
							}
							else
								_fieldData[i][j] = fldGrData.FieldData[i][j].ToString();
						}
					}
				}
			}
		}
  
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string[][] FieldData
		{
			get { return _fieldData; }
			set { _fieldData = value; }
		}

	}

	/// <summary>
	/// Adds field values to ObjectBase. Each pair keeps a raw, non-serialized side (ObjFieldData,
	/// ObjFieldGroupData) and a serialized string side (FieldData, FieldGroupData). Only the raw
	/// setters fill the string side.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class TypedObjectBase : ObjectBase
	{		
		/// <summary>
		/// Raw values as assigned. This has no data member, so deserialization never fills it.
		/// </summary>
		private object[] objFieldData;
		private string[] _fieldData;

		private Server.DataContracts.FieldGroupData[] objFieldGroupData;
		private FieldGroupData[] _fieldGroupData;

		/// <summary>
		/// The setter stores the raw array, then rebuilds FieldData from it in index order. When
		/// the new value is null or empty, FieldData is left as it was, so clearing the raw values
		/// does not clear the strings.
		/// </summary>
		public object[] ObjFieldData
		{
			get { return objFieldData; }
			set 
			{ 
				objFieldData = value;

				if(objFieldData != null && objFieldData.Length > 0)
				{
					// A fresh array of the same length keeps positions aligned, so FieldData[i] is
					// the text of ObjFieldData[i].
					_fieldData = new string[objFieldData.Length];

					for(int i = 0; i < objFieldData.Length; i++)
					{
						// This is the same exact-type test and unpadded year/month/day
						// hour:minute:second format used by FieldGroupData. Keep both in step so
						// flat field values and grouped field values look alike to clients. A null
						// element stays null in FieldData.
						if(objFieldData[i] == null)
							continue;
						if(objFieldData[i].GetType() == typeof(System.DateTime))
							_fieldData[i] = 
								((System.DateTime)objFieldData[i]).Year.ToString() + "/" + 
								((System.DateTime)objFieldData[i]).Month.ToString() + "/" + 
								((System.DateTime)objFieldData[i]).Day.ToString()+ " " + 
								((System.DateTime)objFieldData[i]).Hour.ToString() + ":" + 
								((System.DateTime)objFieldData[i]).Minute.ToString() + ":" + 
								((System.DateTime)objFieldData[i]).Second.ToString();
						else
							_fieldData[i] = objFieldData[i].ToString();
					}
				}
			}
		}
		
		/// <summary>
		/// Setting this directly does not touch ObjFieldData, and after deserialization only this
		/// string form is present.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string[] FieldData
		{
			get { return this._fieldData; }
			set { this._fieldData = value; }
		}


		/// <summary>
		/// The setter stores the server groups and converts each with the FieldGroupData copy
		/// constructor, one to one by index. As with ObjFieldData, a null or empty value leaves
		/// FieldGroupData unchanged.
		/// </summary>
		public Server.DataContracts.FieldGroupData[] ObjFieldGroupData
		{
			get { return objFieldGroupData; }
			set { 
					objFieldGroupData = value;

					if(objFieldGroupData != null && objFieldGroupData.Length > 0)
					{
						_fieldGroupData = new FieldGroupData[objFieldGroupData.Length];

						for(int i = 0; i < objFieldGroupData.Length; i++)
						{
							_fieldGroupData[i] = new FieldGroupData(objFieldGroupData[i]);
						}
					}
				}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public FieldGroupData[] FieldGroupData
		{
			get { return _fieldGroupData; }
			set { _fieldGroupData = value; }
		}
	}

    /// <summary>
    /// Folder contract with nested queries and child folders, built either from a server folder or
    /// from a server inbox.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
	public class Folder : TypedObjectBase
	{
		private bool _closedFolder;
		private Query[] _queries;
		private Folder[] _folders;
		private string storageLocation;
		private int _intItemCount;
		private bool storageLocationIsInherited;
		private string _location;

		public Folder(){}
  
		/// <summary>
		/// Copies the ObjectBase values, the folder flags, storage settings and location. It also
		/// converts permissions, field data, queries and the whole child-folder subtree.
		/// </summary>
		public Folder(Server.DataContracts.Folder fld)
		{
			this.ID = fld.ID;
			this.Name = fld.Name;
			this.Description = fld.Description;
			// Uses the server value's default ToString, not the "R" or unpadded formats used
			// elsewhere in this namespace.
			this.DateCreated = fld.DateCreated.ToString();
			this.DateModified = fld.DateModified.ToString();
			if(fld.MarkedAsDeleted)
				this.DateDeleted = fld.DateDeleted.ToString();
			this.MarkedAsDeleted = fld.MarkedAsDeleted;
			this.SecurityPolicyID = fld.SecurityPolicyID;
			this.SecurityPolicyName = fld.SecurityPolicyName;
			this.ClosedFolder = fld.ClosedFolder;
			this.StorageLocation = fld.StorageLocation;
			this.ItemCount = fld.ItemCount;
			// Writes the backing field directly. The StorageLocationIsInherited setter does
			// nothing more, so either route gives the same result.
			this.storageLocationIsInherited = fld.StorageLocationIsInherited;
			// The server's byte array is passed through without copying, so both objects share one
			// instance.
			this.Timestamp = fld.Timestamp;
			// A null server permission set stays null here instead of producing a Permissions
			// object.
			if(fld.UsersEffPerms != null)
				this.UsersEffPerms = new Permissions(fld.UsersEffPerms);
			// These assignments go through the property setters so that FieldData and
			// FieldGroupData are built. Writing the backing fields directly would leave the
			// serialized string forms empty.
			this.ObjFieldData = fld.FieldData;
			this.ObjFieldGroupData = fld.FieldGroupData;
			_closedFolder = fld.ClosedFolder;
			_location = fld.Location;

			// Queries and child folders stay null, not empty arrays, when the server has none.
			if(fld.Queries != null && fld.Queries.Length > 0)
			{
				_queries = new Query[fld.Queries.Length];
				for(int i = 0; i < fld.Queries.Length; i++)
				{
					_queries[i] = new Query(fld.Queries[i]);
				}
			}
			if(fld.ChildFolders != null && fld.ChildFolders.Length > 0)
			{
				_folders = new Folder[fld.ChildFolders.Length];
				for(int i = 0; i < fld.ChildFolders.Length; i++)
				{
					// Each child runs this same constructor, so the entire subtree below fld is
					// converted, with recursion as deep as the tree.
					_folders[i] = new Folder(fld.ChildFolders[i]);
				}
			}
		}

		/// <summary>
		/// Presents a server inbox as a folder. Closed maps to ClosedFolder, and Queries and
		/// Folders are not set, so they stay null.
		/// </summary>
		public Folder(Server.DataContracts.Inbox inb)
		{
			this.ID = inb.ID;
			this.Name = inb.Name;
			this.Description = inb.Description;
			this.DateCreated = inb.DateCreated.ToString();
			this.DateModified = inb.DateModified.ToString();
			if(inb.MarkedAsDeleted)
				this.DateDeleted = inb.DateDeleted.ToString();
			this.MarkedAsDeleted = inb.MarkedAsDeleted;
			this.SecurityPolicyID = inb.SecurityPolicyID;
			this.SecurityPolicyName = inb.SecurityPolicyName;
			this.ClosedFolder = inb.Closed;
			this.StorageLocation = inb.StorageLocation;
			this.ItemCount = inb.ItemCount;
			this.storageLocationIsInherited = inb.StorageLocationIsInherited;
			this.Timestamp = inb.Timestamp;
			if(inb.UsersEffPerms != null)
				this.UsersEffPerms = new Permissions(inb.UsersEffPerms);
			this.ObjFieldData = inb.FieldData;
			this.ObjFieldGroupData = inb.FieldGroupData;
			_closedFolder = inb.Closed;
			_location = inb.Location;
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool ClosedFolder
		{
			get { return _closedFolder; }
			set { _closedFolder = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Query[] Queries
		{
			get { return _queries; }
			set { _queries = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Folder[] Folders
		{
			get { return _folders; }
			set { _folders = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string StorageLocation
		{
			get { return this.storageLocation; }
			set { this.storageLocation = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int ItemCount
		{
			get { return this._intItemCount; }
			set { this._intItemCount = value;}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool StorageLocationIsInherited
		{
			get { return storageLocationIsInherited; }
			set { storageLocationIsInherited = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Location
		{
			get { return this._location; }
			set { this._location = value; }
		}

	}

	[System.Runtime.Serialization.DataContractAttribute()]
	public class Process : Folder
	{
		private bool _activeProcess;
		private TaskSchedule taskSchedule;

		public Process(){}
  
		/// <summary>
		/// Fills only the ObjectBase values plus ActiveProcess and TaskSchedule. The Folder members
		/// such as ClosedFolder, Queries, Folders, Location and the field data keep their defaults,
		/// as do UsersEffPerms and the other inherited members this constructor does not assign.
		/// </summary>
		public Process(Server.DataContracts.Process prc)
		{
			this.ID = prc.ID;
			this.Name = prc.Name;
			this.Description = prc.Description;
			this.DateCreated = prc.DateCreated.ToString();
			this.DateModified = prc.DateModified.ToString();
			if(prc.MarkedAsDeleted)
				this.DateDeleted = prc.DateDeleted.ToString();
			this.MarkedAsDeleted = prc.MarkedAsDeleted;
			this.SecurityPolicyID = prc.SecurityPolicyID;
			this.SecurityPolicyName = prc.SecurityPolicyName;
			this.Timestamp = prc.Timestamp;
			this.ActiveProcess = prc.ActiveProcess;
			// A null server schedule leaves TaskSchedule null; otherwise a TaskSchedule is built
			// from it.
			if(prc.TaskSchedule != null)
				this.TaskSchedule = new TaskSchedule(prc.TaskSchedule);
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool ActiveProcess
		{
			get { return this._activeProcess; }
			set { this._activeProcess = value;}
		}

		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public TaskSchedule TaskSchedule
		{
			get { return this.taskSchedule; }
			set { this.taskSchedule = value; }
		}

	}

	/// <summary>
	/// Inbox contract alongside Folder; unlike Folder it has no queries, child folders or location.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class Inbox : TypedObjectBase
	{
		protected bool closed;
		private bool storageLocationIsInherited;
		private string storageLocation;
		private int itemCount;

		public Inbox(){}
  
		/// <summary>
		/// Copies the ObjectBase values, the closed flag, storage settings and permissions.
		/// ObjFieldData and ObjFieldGroupData are not assigned, so FieldData and FieldGroupData
		/// stay null.
		/// </summary>
		public Inbox(Server.DataContracts.Inbox inbox)
		{
			this.ID = inbox.ID;
			this.Name = inbox.Name;
			this.Description = inbox.Description;
			this.DateCreated = inbox.DateCreated.ToString();
			this.DateModified = inbox.DateModified.ToString();
			if(inbox.MarkedAsDeleted)
				this.DateDeleted = inbox.DateDeleted.ToString();
			this.MarkedAsDeleted = inbox.MarkedAsDeleted;
			this.SecurityPolicyID = inbox.SecurityPolicyID;
			this.SecurityPolicyName = inbox.SecurityPolicyName;
			this.Closed = inbox.Closed;
			this.StorageLocation = inbox.StorageLocation;
			this.ItemCount = inbox.ItemCount;
			this.storageLocationIsInherited = inbox.StorageLocationIsInherited;
			this.Timestamp = inbox.Timestamp;
			if(inbox.UsersEffPerms != null)
				this.UsersEffPerms = new Permissions(inbox.UsersEffPerms);
		}

		/// <summary>
		/// This property has no DataMember attribute, so DataContractSerializer omits it and the
		/// closed flag set by the constructor does not reach a receiver through this class.
		/// </summary>
		public bool Closed
		{
			get { return this.closed; }
			set { this.closed = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool StorageLocationIsInherited
		{
			get { return storageLocationIsInherited; }
			set { storageLocationIsInherited = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string StorageLocation
		{
			get { return this.storageLocation; }
			set { this.storageLocation = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int ItemCount
		{
			get { return this.itemCount; }
			set { this.itemCount = value; }
		}

	}

	/// <summary>
	/// Identifies a related document by its version, document, folder, type and database IDs, plus
	/// its name, type name, version text and relationship name.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class RelatedDocument
	{
		private System.Guid versionID;
		private System.Guid documentID;
		private System.Guid folderID;
		private System.Guid typeID;
		private System.Guid databaseID;
		private string name;
		private string typeName;
		private string version;
		private string relationshipName;

		/// <summary>
		/// This is the only constructor and it requires a server object. DataContractSerializer can
		/// still create instances when deserializing because it does not call constructors.
		/// </summary>
		public RelatedDocument(Server.DataContracts.RelatedDocument relDoc)
		{
			this.versionID = relDoc.VersionID;
			this.documentID = relDoc.DocumentID;
			this.databaseID = relDoc.DatabaseID;
			this.folderID = relDoc.FolderID;
			this.typeID = relDoc.TypeID;
			this.name = relDoc.Name;
			this.typeName = relDoc.TypeName;
			this.version = relDoc.Version;
			this.relationshipName = relDoc.RelationshipName;
		}
  
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid DocumentID
		{
			get { return this.documentID; }
			set { this.documentID = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid VersionID
		{
			get { return this.versionID; }
			set { this.versionID = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid DatabaseID
		{
			get { return this.databaseID; }
			set { this.databaseID = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid FolderID
		{
			get { return this.folderID; }
			set { this.folderID = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Guid TypeID
		{
			get { return this.typeID; }
			set { this.typeID = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Version
		{
			get { return this.version; }
			set { this.version = value; }
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string TypeName
		{
			get { return this.typeName; }
			set { this.typeName = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string RelationshipName
		{
			get { return this.relationshipName; }
			set { this.relationshipName = value; }
		}

	}
}
