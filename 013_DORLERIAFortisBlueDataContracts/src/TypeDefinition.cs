/*
 * Defines the data contracts in the DORLERIA.FortisBlue.DataContracts namespace and builds most of
 * them from their counterparts in the Server.DataContracts namespace through copy constructors.
 * TypeDefinition's constructor is the widest path: it copies scalar values and inherited members,
 * rebuilds the database lookup, then calls the FieldDefinition, FieldGroupDefinition,
 * RelatedDocumentDefinition and DBSecurityPolicy constructors, so one server type definition
 * yields a whole tree of newly created objects. Server dates become strings through ToString, and
 * status and option values are cast across to this namespace's own types. The remaining classes
 * (configuration entries, SMTP settings, log filter and entries, licence data) are mostly property
 * bags; SectionKeyValue fills its lock flag from a resource manager and SystemLog shortens and
 * lowercases its message.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using DORLERIA.FortisBlue.DataContracts;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Data contract representing a type definition object.
    /// </summary>
    [DataContract]
    public class TypeDefinition : ObjectBase
    {
        /// <summary>
        /// Backing fields carry no [DataMember] of their own, so the serializer reads and writes
        /// them only through the marked properties below; the wire name of each value is the
        /// property name, not the field name.
        /// </summary>
        bool fullText;
        bool versioned;
        Guid icon;
        DBSecurityPolicy[] databaseSecurityPolicies;
        FieldDefinition[] fields;
        FieldGroupDefinition[] fieldGroups;
        RelatedDocumentDefinition[] relatedDocuments;
        DatabaseLookup databaseLookup;
        Guid auditField;

        /// <summary>
        /// Stays null when the server type definition has no database lookup; the constructor sets
        /// it either to a new DatabaseLookup or explicitly to null.
        /// </summary>
        [DataMember]
        public DatabaseLookup DatabaseLookup
        {
            get { return databaseLookup; }
            set { databaseLookup = value; }
        }


        /// <summary>
        /// Copies a server-side type definition into this contract in a fixed order: scalar
        /// settings, ObjectBase members, optional permissions, dates, then the lookup and the four
        /// child arrays. Each child object is created through its own copy constructor, so no
        /// server object is stored directly in the result.
        /// </summary>
        public TypeDefinition(DORLERIA.FortisBlue.Server.DataContracts.TypeDefinition typeDef)
        {
            this.fullText = typeDef.FullText;
            this.versioned = typeDef.Versioned;
            this.icon = typeDef.Icon;
            this.auditField = typeDef.AuditField;
            this.ID = typeDef.ID;
            this.Name = typeDef.Name;
            this.SecurityPolicyID = typeDef.SecurityPolicyID;
            this.SecurityPolicyName = typeDef.SecurityPolicyName;
            this.Timestamp = typeDef.Timestamp;
            // Permissions are wrapped only when the server object has them; when it has none,
            // UsersEffPerms is not assigned here.
            if (typeDef.UsersEffPerms != null)
            {
                this.UsersEffPerms = new Permissions(typeDef.UsersEffPerms);
            }

            // Dates travel as strings, so they are produced with ToString at this point and are
            // not parsed back anywhere in this constructor.
            this.DateCreated = typeDef.DateCreated.ToString();
            this.DateModified = typeDef.DateModified.ToString();
            this.Description = typeDef.Description;

            // One counter, i, serves as the write position for every copy loop in this
            // constructor, so each loop must start it at zero.
            int i = 0;
            if (typeDef.DatabaseLookup != null)
            {
                this.DatabaseLookup = new DatabaseLookup();
                this.DatabaseLookup.ConnectionString = typeDef.DatabaseLookup.ConnectionString;
                // The server keeps the table and schema names directly on its lookup object; here
                // they are moved into a nested DatabaseLookupTable.
                this.DatabaseLookup.Table = new DatabaseLookupTable() { TableName = typeDef.DatabaseLookup.TableName, SchemaName = typeDef.DatabaseLookup.SchemaName };
                // The array is sized from the server's mapping count, so when a lookup is present
                // its Mappings array must be non-null; an empty one produces an empty array and
                // the loop below does not run.
                this.DatabaseLookup.Mappings = new DatabaseLookupMapping[typeDef.DatabaseLookup.Mappings.Length];

                // Each server mapping becomes a new mapping at slot i; with three server mappings
                // the slots filled are 0, 1 and 2 and i finishes at 3.
                foreach (Server.DataContracts.DatabaseLookupMapping mapping in typeDef.DatabaseLookup.Mappings)
                {
                    this.DatabaseLookup.Mappings[i] = new DatabaseLookupMapping();
                    this.DatabaseLookup.Mappings[i].ForeignDatabaseColumnName = mapping.ForeignDatabaseColumnName;
                    this.DatabaseLookup.Mappings[i].DDID = mapping.DDID;
                    i++;
                }
                // A plain cast carries the server's options value over by its underlying value, so
                // the two option types have to keep matching values for the search options to mean
                // the same thing.
                this.DatabaseLookup.SearchOptions = (DatabaseLookupOptions)typeDef.DatabaseLookup.Options;
            }
            else
                this.DatabaseLookup = null;


            // Unlike the later collections, Fields is sized with no null check, so the server
            // definition must supply a fields array. The array is assigned through the property
            // but filled through the backing field below; both refer to the same array.
            this.Fields = new FieldDefinition[typeDef.Fields.Length];
            // Reset is required because i can still hold the mapping count: after three lookup
            // mappings it is 3, and without this line the first field would land in slot 3, the
            // leading slots would stay null and the loop would eventually write past the end.
            i = 0;
            foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition fd in typeDef.Fields)
            {
                this.fields[i] = new FieldDefinition(fd);
                i++;
            }

            // Field groups, related documents and database security policies are optional: when
            // the server array is null the matching property is left null here rather than set to
            // an empty array.
            if (typeDef.FieldGroups != null)
            {
                this.FieldGroups = new FieldGroupDefinition[typeDef.FieldGroups.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition fgd in typeDef.FieldGroups)
                {
                    this.FieldGroups[i] = new FieldGroupDefinition(fgd);
                    i++;
                }
            }

            if (typeDef.RelatedDocuments != null)
            {
                this.RelatedDocuments = new RelatedDocumentDefinition[typeDef.RelatedDocuments.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition rd in typeDef.RelatedDocuments)
                {
                    this.RelatedDocuments[i] = new RelatedDocumentDefinition(rd);
                    i++;
                }
            }

            // Type-level security policies use the same DBSecurityPolicy contract as the per-field
            // policies built in FieldDefinition, so both levels share one shape.
            if (typeDef.DatabaseSecurityPolicies != null)
            {
                this.DatabaseSecurityPolicies = new DBSecurityPolicy[typeDef.DatabaseSecurityPolicies.Length];
                i = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy sp in typeDef.DatabaseSecurityPolicies)
                {
                    this.DatabaseSecurityPolicies[i] = new DBSecurityPolicy(sp);
                    i++;
                }
            }

        }


        [DataMember]
        public bool FullText
        {
            get { return fullText; }
            set { fullText = value; }
        }

        [DataMember]
        public bool Versioned
        {
            get { return versioned; }
            set { versioned = value; }
        }

        [DataMember]
        public Guid Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        /// <summary>
        /// Null when the server definition had no type-level database security policies.
        /// </summary>
        [DataMember]
        public DBSecurityPolicy[] DatabaseSecurityPolicies
        {
            get { return databaseSecurityPolicies; }
            set { databaseSecurityPolicies = value; }
        }

        /// <summary>
        /// Holds one FieldDefinition per server field, in the same order as the server's Fields
        /// array.
        /// </summary>
        [DataMember]
        public FieldDefinition[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        [DataMember]
        public FieldGroupDefinition[] FieldGroups
        {
            get { return fieldGroups; }
            set { fieldGroups = value; }
        }

        [DataMember]
        public RelatedDocumentDefinition[] RelatedDocuments
        {
            get { return relatedDocuments; }
            set { relatedDocuments = value; }
        }

        [DataMember]
        public Guid AuditField
        {
            get { return auditField; }
            set { auditField = value; }
        }
    }
    /// <summary>
    /// Data contract representing a field definition object.
    /// </summary>
    [DataContract]
    public class FieldDefinition
    {
        /// <summary>
        /// As in TypeDefinition, these fields are serialized only through their [DataMember]
        /// properties; the constructor at the end of the class assigns every one of them through
        /// those properties.
        /// </summary>
        Guid id;
        Guid ddID;
        string name;
        string description;
        string dataType;
        int size;
        int precision;
        int scale;
        bool quickFind;
        bool unique;
        bool required;
        bool attributesOverridden;
        DBSecurityPolicy[] databaseSecurityPolicies;
        Guid transferSourceFieldID;
        bool useMinMax;
        int minSize;
        int maxSize;
        /// <summary>
        /// Date bounds are kept as strings while the numeric bounds stay int or double; the
        /// constructor produces the strings with ToString.
        /// </summary>
        string minDate;
        string maxDate;
        double minReal;
        double maxReal;
        string inputSource;
        Guid formatID;
        string formatName;
        Guid picklistID;
        string picklistName;

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public Guid DDID
        {
            get { return ddID; }
            set { ddID = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [DataMember]
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        [DataMember]
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        [DataMember]
        public int Precision
        {
            get { return precision; }
            set { precision = value; }
        }

        [DataMember]
        public int Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        [DataMember]
        public bool QuickFind
        {
            get { return quickFind; }
            set { quickFind = value; }
        }

        [DataMember]
        public bool Unique
        {
            get { return unique; }
            set { unique = value; }
        }

        [DataMember]
        public bool Required
        {
            get { return required; }
            set { required = value; }
        }

        [DataMember]
        public bool AttributesOverridden
        {
            get { return attributesOverridden; }
            set { attributesOverridden = value; }
        }

        [DataMember]
        public DBSecurityPolicy[] DatabaseSecurityPolicies
        {
            get { return databaseSecurityPolicies; }
            set { databaseSecurityPolicies = value; }
        }

        [DataMember]
        public Guid TransferSourceFieldID
        {
            get { return transferSourceFieldID; }
            set { transferSourceFieldID = value; }
        }

        [DataMember]
        public bool UseMinMax
        {
            get { return useMinMax; }
            set { useMinMax = value; }
        }

        [DataMember]
        public int MinSize
        {
            get { return minSize; }
            set { minSize = value; }
        }

        [DataMember]
        public int MaxSize
        {
            get { return maxSize; }
            set { maxSize = value; }
        }

        [DataMember]
        public string MinDate
        {
            get { return minDate; }
            set { minDate = value; }
        }

        [DataMember]
        public string MaxDate
        {
            get { return maxDate; }
            set { maxDate = value; }
        }

        [DataMember]
        public double MinReal
        {
            get { return minReal; }
            set { minReal = value; }
        }

        [DataMember]
        public double MaxReal
        {
            get { return maxReal; }
            set { maxReal = value; }
        }

        [DataMember]
        public string InputSource
        {
            get { return inputSource; }
            set { inputSource = value; }
        }

        [DataMember]
        public Guid FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }

        [DataMember]
        public string FormatName
        {
            get { return formatName; }
            set { formatName = value; }
        }

        [DataMember]
        public Guid PicklistID
        {
            get { return picklistID; }
            set { picklistID = value; }
        }

        [DataMember]
        public string PicklistName
        {
            get { return picklistName; }
            set { picklistName = value; }
        }

        /// <summary>
        /// Copies every scalar value of a server field definition through the public setters, then
        /// rebuilds its database security policies. TypeDefinition and FieldGroupDefinition both
        /// create their fields through this constructor, so any new field attribute must be added
        /// here to reach either of them.
        /// </summary>
        public FieldDefinition(DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition fd)
        {
            this.AttributesOverridden = fd.AttributesOverridden;
            this.DataType = fd.DataType;
            this.DDID = fd.DDID;
            this.Description = fd.Description;
            this.FormatID = fd.FormatID;
            this.FormatName = fd.FormatName;
            this.ID = fd.ID;
            this.InputSource = fd.InputSource;
            // MaxDate and MinDate are the only values converted on the way in; all other scalars
            // are copied with their type unchanged.
            this.MaxDate = fd.MaxDate.ToString();
            this.MaxReal = fd.MaxReal;
            this.MaxSize = fd.MaxSize;
            this.MinDate = fd.MinDate.ToString();
            this.MinReal = fd.MinReal;
            this.MinSize = fd.MinSize;
            this.Name = fd.Name;
            this.PicklistID = fd.PicklistID;
            this.PicklistName = fd.PicklistName;
            this.Precision = fd.Precision;
            this.QuickFind = fd.QuickFind;
            this.Required = fd.Required;
            this.Scale = fd.Scale;
            this.Size = fd.Size;
            this.TransferSourceFieldID = fd.TransferSourceFieldID;
            this.Unique = fd.Unique;
            this.UseMinMax = fd.UseMinMax;

            // Field-level policies are copied only when present; otherwise
            // DatabaseSecurityPolicies stays null. The loop keeps its own counter and fills slots
            // 0 to Length minus one in source order.
            if (fd.DatabaseSecurityPolicies != null)
            {
                this.DatabaseSecurityPolicies = new DBSecurityPolicy[fd.DatabaseSecurityPolicies.Length];
                int i = 0;
                foreach (DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy sp in fd.DatabaseSecurityPolicies)
                {
                    this.DatabaseSecurityPolicies[i] = new DBSecurityPolicy(sp);
                    i++;
                }
            }

        }
    }
    /// <summary>
    /// Data contract representing a field group definition object.
    /// </summary>
    [DataContract]
    public class FieldGroupDefinition
    {
        /// <summary>
        /// A field group holds its own FieldDefinition objects, built separately from the ones in
        /// TypeDefinition.Fields, so changing one copy does not affect the other.
        /// </summary>
        Guid id;
        string name;
        FieldDefinition[] fields;

        /// <summary>
        /// The only constructor needs a server field group; ID is written through its field and
        /// Name through its property, which have the same effect here.
        /// </summary>
        public FieldGroupDefinition(DORLERIA.FortisBlue.Server.DataContracts.FieldGroupDefinition fgd)
        {
            this.id = fgd.ID;
            this.Name = fgd.Name;
            int i = 0;
            // The group's Fields array must be non-null on the server object, because its length
            // sizes the array created here; an empty array yields an empty group.
            this.Fields = new FieldDefinition[fgd.Fields.Length];
            foreach (DORLERIA.FortisBlue.Server.DataContracts.FieldDefinition fd in fgd.Fields)
            {
                // Each member field goes through the FieldDefinition copy constructor, so its
                // nested security policies are copied as well.
                this.Fields[i] = new FieldDefinition(fd);
                i++;
            }
        }

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public FieldDefinition[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }

    /// <summary>
    /// Data contract representing a related document object.
    /// </summary>
    [DataContract]
    public class RelatedDocumentDefinition
    {
        /// <summary>
        /// Every reference in a related document definition is held as a Guid; this class does not
        /// resolve any of them to a loaded object.
        /// </summary>
        Guid id;
        string name;
        Guid typeID;
        Guid keyFieldID;
        Guid targetDocumentTypeID;
        Guid targetFieldID;

        /// <summary>
        /// The parameterless constructor leaves every Guid empty and Name null, for code that fills
        /// the properties itself.
        /// </summary>
        public RelatedDocumentDefinition()
        {
        }

        /// <summary>
        /// Copies the six values of a server related-document definition straight into the backing
        /// fields without going through the setters.
        /// </summary>
        public RelatedDocumentDefinition(DORLERIA.FortisBlue.Server.DataContracts.RelatedDocumentDefinition rd)
        {
            this.id = rd.ID;
            this.name = rd.Name;
            this.typeID = rd.TypeID;
            this.keyFieldID = rd.KeyFieldID;
            this.targetDocumentTypeID = rd.TargetDocumentTypeID;
            this.targetFieldID = rd.TargetFieldID;
        }

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public Guid TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }

        [DataMember]
        public Guid KeyFieldID
        {
            get { return keyFieldID; }
            set { keyFieldID = value; }
        }

        [DataMember]
        public Guid TargetDocumentTypeID
        {
            get { return targetDocumentTypeID; }
            set { targetDocumentTypeID = value; }
        }

        [DataMember]
        public Guid TargetFieldID
        {
            get { return targetFieldID; }
            set { targetFieldID = value; }
        }

    }

    /// <summary>
    /// Pairs a database Guid with a security policy Guid and that policy's name, for use at both
    /// the type and the field level.
    /// </summary>
    [DataContract]
    public class DBSecurityPolicy
    {
        /// <summary>
        /// Only the three [DataMember] properties below are serialized; the fields themselves are
        /// not marked.
        /// </summary>
        Guid dbID;
        Guid securityPolicyID;
        string securityPolicyName;

        [DataMember]
        public Guid DbID
        {
            get { return dbID; }
            set { dbID = value; }
        }

        [DataMember]
        public Guid SecurityPolicyID
        {
            get { return securityPolicyID; }
            set { securityPolicyID = value; }
        }

        [DataMember]
        public string SecurityPolicyName
        {
            get { return securityPolicyName; }
            set { securityPolicyName = value; }
        }

        /// <summary>
        /// The only constructor takes a server policy; deserialization with the data contract
        /// serializer does not run constructors, so deserialized instances do not pass through this
        /// one.
        /// </summary>
        public DBSecurityPolicy(DORLERIA.FortisBlue.Server.DataContracts.DBSecurityPolicy dbsec)
        {
            DbID = dbsec.DbID;
            SecurityPolicyID = dbsec.SecurityPolicyID;
            SecurityPolicyName = dbsec.SecurityPolicyName;
        }
    }

    /// <summary>
    /// Data contract representing a database properties object.
    /// </summary>
    [DataContract]
    public class DatabaseProperties : Base
    {
        /// <summary>
        /// Status is the one non-string, non-Guid value; it holds this namespace's DatabaseStatus
        /// rather than the server's type.
        /// </summary>
        string serverName;
        string owner;
        string provider;
        Guid dbAdminID;
        Guid dbUserID;
        string dbAdminName;
        string dbUserName;
        string version;
        DatabaseStatus status;
        string dbmsName;
        string connectionOptions;
        string rootFolderArchivePath;
        Guid rootFolderSecurityPolicyID;

        /// <summary>
        /// The base-class constructor of Base runs first, then the server properties are copied
        /// through the setters, including the members inherited from Base.
        /// </summary>
        public DatabaseProperties(DORLERIA.FortisBlue.Server.DataContracts.DatabaseProperties dbProps) : base()
        {
            this.ServerName = dbProps.ServerName;
            this.Owner = dbProps.Owner;
            this.Provider = dbProps.Provider;
            this.DbAdminID = dbProps.DbAdminID;
            this.DbUserID = dbProps.DbUserID;
            this.DbAdminName = dbProps.DbAdminName;
            this.DbUserName = dbProps.DbUserName;
            this.Version = dbProps.Version;
            this.DBMSName = dbProps.DBMSName;
            this.ConnectionOptions = dbProps.ConnectionOptions;
            this.RootFolderArchivePath = dbProps.RootFolderArchivePath;
            this.RootFolderSecurityPolicyID = dbProps.RootFolderSecurityPolicyID;
            this.ID = dbProps.ID;
            this.Name = dbProps.Name;
            this.Timestamp = dbProps.Timestamp;
            // Creation and modification dates become strings through ToString, as in
            // TypeDefinition.
            this.DateCreated = dbProps.DateCreated.ToString();
            this.DateModified = dbProps.DateModified.ToString();
            this.Description = dbProps.Description;
            // Status is cast from the server value to DatabaseStatus and written straight to the
            // field; the cast keeps the underlying value, so both status types must use matching
            // values.
            this.status = (DatabaseStatus)dbProps.Status;
        }

        [DataMember]
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        [DataMember]
        public string Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        [DataMember]
        public Guid DbAdminID
        {
            get { return dbAdminID; }
            set { dbAdminID = value; }
        }

        [DataMember]
        public Guid DbUserID
        {
            get { return dbUserID; }
            set { dbUserID = value; }
        }

        [DataMember]
        public string DbAdminName
        {
            get { return dbAdminName; }
            set { dbAdminName = value; }
        }

        [DataMember]
        public string DbUserName
        {
            get { return dbUserName; }
            set { dbUserName = value; }
        }

        [DataMember]
        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        [DataMember]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [DataMember]
        public string DBMSName
        {
            get { return dbmsName; }
            set { dbmsName = value; }
        }

        [DataMember]
        public string ConnectionOptions
        {
            get { return connectionOptions; }
            set { connectionOptions = value; }
        }

        [DataMember]
        public string RootFolderArchivePath
        {
            get { return rootFolderArchivePath; }
            set { rootFolderArchivePath = value; }
        }

        [DataMember]
        public Guid RootFolderSecurityPolicyID
        {
            get { return rootFolderSecurityPolicyID; }
            set { rootFolderSecurityPolicyID = value; }
        }

        /// <summary>
        /// Serialized as this namespace's DatabaseStatus type, set from the server status in the
        /// constructor.
        /// </summary>
        [DataMember]
        public DatabaseStatus Status
        {
            get { return status; }
            set { status = value; }
        }

    }
    /// <summary>
    /// Data contract representing a name-value pair.
    /// </summary>
    [DataContract]
    public class SectionKeyValue
    {
        /// <summary>
        /// Section, key and value are stored exactly as given; only the lock flag is computed by
        /// the three-argument constructor.
        /// </summary>
        string _section;
        string _key;
        string _value;
        string _lockItem;  // This is a Boolean held as a string

        /// <summary>
        /// Leaves all four strings null, including LockItem, which the three-argument constructor
        /// would otherwise always set.
        /// </summary>
        public SectionKeyValue()
            : base()
        {
        }

        /// <summary>
        /// Stores the section, key and value as given, then takes the lock flag from the resource
        /// manager's text for the key, not from the value.
        /// </summary>
        public SectionKeyValue(string section, string key, string value)
        {
            this._section = section;
            this._key = key;
            this._value = value;
            // The lookup uses only the key, so two entries with the same key in different sections
            // get the same lock flag.
            this._lockItem = Fortis.Server.ResourceMgr.ResourceMgr.GetInstance().GetText(key);

            // An empty lookup result is replaced with "false", so an entry built here never ends
            // up with an empty LockItem; any other text from the resource manager is kept exactly
            // as returned.
            if (_lockItem == "")
            {
                this._lockItem = "false";
            }
        }

        [DataMember]
        public string Section
        {
            get { return _section; }
            set { _section = value; }
        }

        [DataMember]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [DataMember]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        public string LockItem
        {
            get { return _lockItem; }
            set { _lockItem = value; }
        }
    }
    /// <summary>
    /// Data contract representing SMTP mail settings.
    /// </summary>
    [DataContract]
    public class SmtpSection
    {
        /// <summary>
        /// Port is kept as a string and DefaultCredentials is the only boolean; this class performs
        /// no parsing or checking of either.
        /// </summary>
        string _deliveryMethod;
        string _from;
        string _specifiedPickupDirectory;
        bool _defaultCredentials;
        string _host;
        string _port;
        string _userName;
        string _password;
        [DataMember]
        public string DeliveryMethod
        {
            get { return _deliveryMethod; }
            set { _deliveryMethod = value; }
        }
        [DataMember]
        public string From
        {
            get { return _from; }
            set { _from = value; }
        }
        [DataMember]
        public string SpecifiedPickupDirectory
        {
            get { return _specifiedPickupDirectory; }
            set { _specifiedPickupDirectory = value; }
        }
        [DataMember]
        public bool DefaultCredentials
        {
            get { return _defaultCredentials; }
            set { _defaultCredentials = value; }
        }
        [DataMember]
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }
        [DataMember]
        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        [DataMember]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Only a parameterless constructor exists; callers set each setting through the
        /// properties.
        /// </summary>
        public SmtpSection()
        {
        }
    }
    /// <summary>
    /// Data contract representing a Fortis configuration.
    /// </summary>
    [DataContract]
    public class Config : Base
    {
        /// <summary>
        /// A configuration bundles two lists of section/key/value entries with one SMTP settings
        /// object; none of them is filled by this class.
        /// </summary>
        string configType;
        SectionKeyValue[] appConfig;
        SectionKeyValue[] logConfig;
        SmtpSection smtpConfig;

        [DataMember]
        public string ConfigType
        {
            get { return configType; }
            set { configType = value; }
        }

        [DataMember]
        public SectionKeyValue[] AppConfig
        {
            get { return appConfig; }
            set { appConfig = value; }
        }

        [DataMember]
        public SectionKeyValue[] LogConfig
        {
            get { return logConfig; }
            set { logConfig = value; }
        }

        [DataMember]
        public SmtpSection SmtpConfig
        {
            get { return smtpConfig; }
            set { smtpConfig = value; }
        }

        /// <summary>
        /// Runs the Base constructor and leaves ConfigType, both arrays and SmtpConfig null until a
        /// caller assigns them.
        /// </summary>
        public Config()
            : base()
        {
        }
    }

    /// <summary>
    /// Data contract representing the filter used for viewing system logs.
    /// </summary>
    [DataContract]
    public class SystemLogFilter
    {
        /// <summary>
        /// The filter bounds are plain strings; nothing in this class parses them as dates or
        /// checks that StartDate comes before EndDate.
        /// </summary>
        string startDate;
        string endDate;
        string keyword;
        string category;
        string source;

        [DataMember]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [DataMember]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        [DataMember]
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        [DataMember]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        [DataMember]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        public SystemLogFilter()
        {
        }
    }

    /// <summary>
    /// Data contract representing a system log.
    /// </summary>
    [DataContract]
    public class SystemLog
    {
        /// <summary>
        /// Message and FullMessage are both derived from the same server message in the copy
        /// constructor; Message is the shortened form.
        /// </summary>
        Guid id;
        string dateCreated;
        string category;
        string source;
        string message;
        string fullMessage;

        /// <summary>
        /// The parameterless constructor leaves every member at its default for code that fills the
        /// properties itself.
        /// </summary>
        public SystemLog()
        {
        }

        /// <summary>
        /// Copies a server log entry, turning its creation date into a string and storing both a
        /// shortened and a full lowercased copy of the message.
        /// </summary>
        public SystemLog(DORLERIA.FortisBlue.Server.DataContracts.SystemLog sysLog)
        {
            this.id = sysLog.ID;
            this.dateCreated = sysLog.DateCreated.ToString();
            this.category = sysLog.Category;
            this.source = sysLog.Source;
            // Message is cut to at most 50 characters: with a 120-character message the limit
            // stays 50, and with a 12-character message it drops to 12 so Substring stays within
            // range.
            int maxLengthCharacters = 50;
            if (sysLog.Message.Length < 50)
            {
                maxLengthCharacters = sysLog.Message.Length;
            }
            // Lowercasing happens after the cut, so Message is always the first characters of
            // FullMessage; for a 120-character message it holds characters 0 to 49 in lower case.
            this.message = sysLog.Message.Substring(0, maxLengthCharacters).ToLower();
            // FullMessage keeps every character of the server message, converted to lower case.
            this.fullMessage = sysLog.Message.ToLower();
        }

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        [DataMember]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        [DataMember]
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        [DataMember]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        [DataMember]
        public string FullMessage
        {
            get { return fullMessage; }
            set { fullMessage = value; }
        }
    }

    /// <summary>
    /// Data contract representing license information.
    /// </summary>
    [DataContract]
    public class LicenseInfo
    {
        /// <summary>
        /// A plain holder of seat counts, feature flags and serial values; this class does not
        /// compute or validate any of them.
        /// </summary>
        int numConcurrentSeats;
        int numSharePointServers;
        bool hasOCR;
        bool hasECopy;
        bool hasPlanetPress;
        bool hasDatabaseLookup;
        bool hasWorkflow;
        bool hasUserWorkflow;
        bool hasScheduledWorkflow;
        bool hasFormIt;
        bool hasmForms;
        bool hasKofax;
        bool hasSharePoint;
        bool disableMachineIdentification;
        int serialNumber;
        int activationKey;
        int numDocTypeLimit;
        bool disableBatchImport;
        bool disableAudit;
        string demoExpireDate;

        [DataMember]
        public int NumConcurrentSeats
        {
            get { return numConcurrentSeats; }
            set { numConcurrentSeats = value; }
        }

        [DataMember]
        public int NumSharePointServers
        {
            get { return numSharePointServers; }
            set { numSharePointServers = value; }
        }

        [DataMember]
        public bool HasOCR
        {
            get { return hasOCR; }
            set { hasOCR = value; }
        }

        [DataMember]
        public bool HasECopy
        {
            get { return hasECopy; }
            set { hasECopy = value; }
        }

        [DataMember]
        public bool HasPlanetPress
        {
            get { return hasPlanetPress; }
            set { hasPlanetPress = value; }
        }

        [DataMember]
        public bool HasDatabaseLookup
        {
            get { return hasDatabaseLookup; }
            set { hasDatabaseLookup = value; }
        }

        [DataMember]
        public bool HasWorkflow
        {
            get { return hasWorkflow; }
            set { hasWorkflow = value; }
        }

        [DataMember]
        public bool HasUserWorkflow
        {
            get { return hasUserWorkflow; }
            set { hasUserWorkflow = value; }
        }

        [DataMember]
        public bool HasScheduledWorkflow
        {
            get { return hasScheduledWorkflow; }
            set { hasScheduledWorkflow = value; }
        }


        [DataMember]
        public bool HasFormIt
        {
            get { return hasFormIt; }
            set { hasFormIt = value; }
        }

        [DataMember]
        public bool HasmForms
        {
            get { return hasmForms; }
            set { hasmForms = value; }
        }

        [DataMember]
        public bool HasKofax
        {
            get { return hasKofax; }
            set { hasKofax = value; }
        }

        [DataMember]
        public bool HasSharePoint
        {
            get { return hasSharePoint; }
            set { hasSharePoint = value; }
        }

        /// <summary>
        /// Exposed and serialized as SaaS, but read from and written to the
        /// disableMachineIdentification field.
        /// </summary>
        [DataMember]
        public bool SaaS
        {
            get { return disableMachineIdentification; }
            set { disableMachineIdentification = value; }
        }

        [DataMember]
        public int SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        [DataMember]
        public int ActivationKey
        {
            get { return activationKey; }
            set { activationKey = value; }
        }

        [DataMember]
        public int NumDocumentTypeLimit
        {
            get { return numDocTypeLimit; }
            set { numDocTypeLimit = value; }
        }

        [DataMember]
        public bool DisableBatchImport
        {
            get { return disableBatchImport; }
            set { disableBatchImport = value; }
        }

        [DataMember]
        public bool DisableAudit
        {
            get { return disableAudit; }
            set { disableAudit = value; }
        }

        /// <summary>
        /// Held as a string; this class does not parse it or compare it with any date.
        /// </summary>
        [DataMember]
        public string DemoExpireDate
        {
            get { return demoExpireDate; }
            set { demoExpireDate = value; }
        }

        /// <summary>
        /// Leaves all flags false, all counts zero and DemoExpireDate null until the setters are
        /// called.
        /// </summary>
        public LicenseInfo()
        {
        }
    }
}
