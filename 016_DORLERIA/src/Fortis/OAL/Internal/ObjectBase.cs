using System;
using System.Data;
using System.Collections;
using System.Transactions;
using DORLERIA.Fortis.Server.ResourceMgr;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
	/// <summary>
	/// BusinessObjects that have a specific identity and the life-cycle that can modify this identity inherit from ObjectBase.
	/// This class defines the interface for objects that have internal existence.  It encapsulates database changes -- 
	/// insert, update, delete -- that constitute the state of the object.
	/// </summary>
	public abstract class ObjectBase : DataAccessBase
	{
		/// <summary>
		/// A resource string file manager.
		/// </summary>
		protected static DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr rsMgr = DORLERIA.Fortis.Server.ResourceMgr.ResourceMgr.GetInstance();

		/// <summary>
		/// A string to check to see if the ACL for an object has been set.
		/// </summary>
		protected static string NOTSETINDICATOR = "{_NotSet_}";
		/// <summary>
		/// The name of the hidden column that holds the object type.
		/// </summary>
		protected static string objectTypeColumnName = "ObjectType";
		/// <summary>
		/// The name of the hidden column that holds the object's database ID.
		/// </summary>
		protected static string objectDBColumnName = "ObjectDB";
		/// <summary>
		/// The variable in a name that is replaced with the current date and time.
		/// </summary>
		private static string DateTimeVariable = "<" + rsMgr.GetText("DateTime") + ">";
		/// <summary>
		/// The variable in a name that is replaced with the current date and time to the milliseconds.
		/// </summary>
		private static string DateTimeMSVariable = "<" + rsMgr.GetText("DateTimeMilliSeconds") + ">";
		/// <summary>
		/// The variable in a name that is removed from the name.
		/// </summary>
		private static string ForceUniqueName = "<" + rsMgr.GetText("ForceUniqueName") + ">";
		/// <summary>
		/// The objects ID.
		/// </summary>
		private Guid objectID;
		/// <summary>
		/// The objects type
		/// </summary>
		private DORLERIAObjectType objectType;
		/// <summary>
		/// The name of the object.
		/// </summary>
		private string objectName;
		/// <summary>
		/// The ACL for the object.
		/// </summary>
		private Guid objectACL = System.Guid.Empty;
		/// <summary>
		/// The name of the object's ACL.
		/// </summary>
		private string objectACLName = NOTSETINDICATOR;
		/// <summary>
		/// The time of the last ACL change for the object.
		/// </summary>
		private Rowver aclTimestamp;
		/// <summary>
		/// The object's owner.
		/// </summary>
		private Guid ownerID;
		/// <summary>
		/// The time of last change to the object.
		/// </summary>
		private Rowver objectTimestamp;

		/// <summary>
		/// The timestamp dataColumn to check for changes
		/// </summary>
		private DataColumn timestampColumn = null;
		/// <summary>
		/// The object ID data column for the object.
		/// </summary>
		private DataColumn objectIDColumn = null;

		/// <summary>
		/// The time the object was added to the database.
		/// </summary>
		private System.DateTime timeAdded = System.DateTime.MinValue;
		/// <summary>
		/// This last time this object was actually checked to ensure it is what we think it is.  Since large result sets
		/// have thousands of objects, if we check it every time we access an object, we would get the performance of the
		/// network stack, which is too slow.  So we implement timeout caching that allows it to be trusted completely for 
		/// "X" number of seconds before we ask again.  This "X" number of seconds is passed to <see cref="ObjectFactory"/>
		/// when the factory is initialized.
		/// </summary>
		private DateTime timestampLastChecked = DateTime.MinValue;
		/// <summary>
		/// This is the maximum amount of time between asking each object if it is actually current.  See TimestampLastChecked
		/// for details.
		/// </summary>
		private int maxTimeBetweenTimestampChecksInSeconds = 0;
		/// <summary>
		/// Description of the object.
		/// </summary>
		private string description;
		/// <summary>
		/// The date the object was created
		/// </summary>
		private DateTime dateCreated;
		/// <summary>
		/// The last time the object was modified
		/// </summary>
		private DateTime dateModified;
		/// <summary>
		/// Whether or not the permissions for the object has been cached.
		/// </summary>
		private bool objectPermissionsObtained = false;
		/// <summary>
		/// The effective permissions for the current user.
		/// </summary>
		private ACLPermissions objectPermissions = new ACLPermissions();

		/// <summary>
		/// Creates an instance of an ObjectBase object.
		/// </summary>
		/// <param name="db">A database instance.</param>
		protected ObjectBase(Database db) : base(db)
		{
		}

		/// <summary>
		/// Creates an instance of an ObjectBase object.
		/// </summary>
		/// <param name="db">A database instance.</param>
		/// <param name="dataSet">A dataset instance.</param>
		protected ObjectBase(Database db, DataSet dataSet) : base(db, dataSet)
		{
		}

		/// <summary>
		/// The objects type.
		/// </summary>
		protected DORLERIAObjectType ObjectType
		{
			get { return objectType; }
			set { objectType = value; }
		}

		/// <summary>
		/// The objects ID.
		/// </summary>
		protected Guid ObjectID
		{
			get { return objectID; }
			set { objectID = value; }
		}

		/// <summary>
		/// The objects ACL.
		/// </summary>
		protected Guid ObjectACL
		{
			get 
			{
				// Empty means the ACL has not been loaded yet. getACL stores what it finds, so
				// later reads avoid the database unless the stored value is still Empty.
				if (objectACL == Guid.Empty)
				{
					return getACL();
				}
				return objectACL; 
			}
			set { objectACL = value; }
		}

		protected string ObjectACLName
		{
			get { return objectACLName; }
			set { objectACLName = value; }
		}

		/// <summary>
		/// The objects owner.
		/// </summary>
		protected Guid OwnerID
		{
			get { return ownerID; }
			set { ownerID = value; }
		}


		/// <summary>
		/// The object's name.
		/// </summary>
		protected string ObjectName
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// The object's timestamp.
		/// </summary>
		protected Rowver ObjectTimestamp
		{
			get { return objectTimestamp; }
			set { objectTimestamp = value; }
		}

		/// <summary>
		/// The timestamp for the time the ACL was changed.
		/// </summary>
		protected Rowver ACLTimestamp
		{
			get { return aclTimestamp; }
			set { aclTimestamp = value; }
		}

		/// <summary>
		/// Whether or not the permissions are loaded.
		/// </summary>
		protected bool ObjectPermissionsObtained
		{
			get { return objectPermissionsObtained; }
			set { objectPermissionsObtained = value; }
		}

		/// <summary>
		/// The list of permissions of the objet.
		/// </summary>
		protected ACLPermissions ObjectPermissions
		{
			get { return objectPermissions; }
			set { objectPermissions = value; }
		}

		/// <summary>
		/// A <see cref="DataColumn"/> reference to the object's timestamp.
		/// </summary>
		protected DataColumn TimestampColumn
		{
			get { return timestampColumn; }
			set { timestampColumn = value; }
		}

		/// <summary>
		/// A <see cref="DataColumn"/> reference to the object's ID.
		/// </summary>
		protected DataColumn ObjectIDColumn
		{
			get { return objectIDColumn; }
			set { objectIDColumn = value; }
		}

		/// <summary>
		/// Property the contains the date the object was added to the database.
		/// </summary>
		protected DateTime ObjectDateCreated
		{
			get { return dateCreated; }
			set { dateCreated = value; }
		}
		
		/// <summary>
		/// Property the contains the date the object was modified.
		/// </summary>
		protected DateTime ObjectDateModified
		{
			get { return dateModified; }
			set { dateModified = value; }
		}

		/// <summary>
		/// Description of the object.
		/// </summary>
		protected string ObjectDescription
		{
			get  
			{ return description; }
			set  
			{ description = value; }
		}

		/// <summary>
		/// This is the maximum amount of time between asking each object if it is actually current.  See TimestampLastChecked
		/// for details.
		/// </summary>
		internal int MaxTimeBetweenTimestampChecksInSeconds
		{
			get { return maxTimeBetweenTimestampChecksInSeconds; }
			set { maxTimeBetweenTimestampChecksInSeconds = value; }
		}
		/// <summary>
		/// This last time this object was actually checked to ensure it is what we think it is.  Since large result sets
		/// have thousands of objects, if we check it every time we access an object, we would get the performance of the
		/// network stack, which is too slow.  So we implement timeout caching that allows it to be trusted completely for 
		/// "X" number of seconds before we ask again.  This "X" number of seconds is passed to <see cref="ObjectFactory"/>
		/// when the factory is initialized.
		/// </summary>
		internal DateTime TimestampLastChecked
		{
			get { return timestampLastChecked; }
			set { timestampLastChecked = value; }
		}

		/// <summary>
		/// Convert an <see cref="ArrayList"/> of <seealso cref="Field"/> to an array of fields.
		/// </summary>
		/// <param name="fieldList">An <see cref="ArrayList"/> of <seealso cref="Field"/>.</param>
		/// <returns>An array of fields.</returns>
		protected DORLERIA.FortisBlue.Server.DataContracts.Field[] ConvertArrayListToFieldsArray(ArrayList fieldList)
		{
			// Each element must be a DataContracts Field, or the cast throws InvalidCastException.
			DORLERIA.FortisBlue.Server.DataContracts.Field[]fieldsArray = new DORLERIA.FortisBlue.Server.DataContracts.Field[fieldList.Count];
			for (int i=0; i<fieldList.Count; i++)
			{
				fieldsArray[i] = (DORLERIA.FortisBlue.Server.DataContracts.Field)fieldList[i];
			}
			return fieldsArray;
		}
				
		/// <summary>
		/// Convert an <see cref="ArrayList"/> of data to an array of data.
		/// </summary>
		/// <param name="docInfoData">An <see cref="ArrayList"/> of data to be converted.</param>
		/// <returns>An array of data.</returns>
		protected Object[] ConvertArrayListToFieldsData(ArrayList docInfoData)
		{
			Object[] fieldsData = new Object[docInfoData.Count];
			for (int i=0; i<docInfoData.Count; i++)
			{
				fieldsData[i] = docInfoData[i];
			}
			return fieldsData;
		}

		/// <summary>
		/// Set the field information for a FieldInfo array.
		/// </summary>
		/// <returns>Field (DataContracts) object</returns>
		protected DORLERIA.FortisBlue.Server.DataContracts.Field SetFieldInfo(Field field)
		{
			DORLERIA.FortisBlue.Server.DataContracts.Field fieldInfo = new DORLERIA.FortisBlue.Server.DataContracts.Field();

			fieldInfo.DataType = field.DataType;
			fieldInfo.ID = field.ID;
			fieldInfo.Name = field.Name;
			fieldInfo.Required = field.Required;
			fieldInfo.FormatMask = field.OutputFormatMask;
			fieldInfo.FormatDescription = field.FormatMaskDescription;
			fieldInfo.PicklistID = field.PicklistID;
			// The editable and settable flags come from the current user's rights on the field,
			// not from the field definition.
			fieldInfo.ReadOnly = !field.HasPermission(ACL.Permission.Modify);
			fieldInfo.SetPermission = field.HasPermission(ACL.Permission.Set);
			fieldInfo.Unique = field.Unique;
			fieldInfo.InputSource = field.InputSource;
			// Range limits are copied only when UseMinMax is set. Otherwise they keep the contract
			// type's defaults.
			if (field.UseMinMax)
			{
				fieldInfo.UseMinMax = field.UseMinMax;
				fieldInfo.MaxDate = field.MaxDate;
				fieldInfo.MinDate = field.MinDate;
				fieldInfo.MaxSize = field.MaxSize;
				fieldInfo.MinSize = field.MinSize;
				fieldInfo.MaxReal = field.MaxReal;
				fieldInfo.MinReal = field.MinReal;
			}	

			fieldInfo.Size = field.Size;
			fieldInfo.Precision = field.Precision;
			fieldInfo.Scale = field.Scale;

			// Fields whose values are not user provided are always returned as not required and
			// read-only. This overrides the permission-based values set above.
			if(field.InputSource != "User Provided")
			{
				fieldInfo.Required = false;
				fieldInfo.ReadOnly = true;
			}
			return fieldInfo;
		}

		/// <summary>
		/// Gets the effective permissions by object type for the current user for a given document.
		/// </summary>
		/// <param name="perms">An array of bytes that represent the permissions.</param>
		/// <returns>A list of permissions in terms of the <see cref="DORLERIA.FortisBlue.Server.DataContracts.Permissions"/></returns>
		protected virtual DORLERIA.FortisBlue.Server.DataContracts.Permissions GetUsersPermissions(byte[] perms)
		{
			return new DORLERIA.FortisBlue.Server.DataContracts.Permissions()
			{
				DocumentHistory = ACL.HasDocumentHistory(perms),
				DocumentCheckOut = ACL.HasMasterDocumentCheckOut(perms),
				DocumentDelete = ACL.HasMasterDeleteDocumentAndData(perms),
				DocumentManage = ACL.HasMasterDocumentManagePermissions(perms),
				DocumentModify = ACL.HasMasterDataModify(perms),
				DocumentView = ACL.HasMasterDataView(perms),
				DocumentDataModify = ACL.HasDocumentModifyData(perms),
				FieldModify = ACL.HasFieldModify(perms),
				FieldSet = ACL.HasFieldSet(perms),
				FieldView = ACL.HasFieldView(perms),
				FolderAdd = ACL.HasFolderAdd(perms),
				FolderManage = ACL.HasFolderManagePermissions(perms),
				FolderView = ACL.HasFolderView(perms),
				InboxAdd = ACL.HasInboxAdd(perms),
				InboxManage = ACL.HasInboxManagePermissions(perms),
				InboxView = ACL.HasInboxView(perms),
				QueryManage = ACL.HasQueryManagePermissions(perms),
				QueryView = ACL.HasQueryView(perms),
				TypeManage = ACL.HasTypeManage(perms),
				TypeView = ACL.HasTypeView(perms)
			};
		}

		/// <summary>
		/// Updates the policy (ACL) ID of a BusinessObjects.
		/// </summary>
		protected bool UpdateSecurityPolicyID(ref Guid securityPolicyID)
		{
			// An empty policy ID is treated as the default ACL, and the caller's variable is
			// updated to match through ref.
			if (securityPolicyID == Guid.Empty)
			{
				securityPolicyID = ACL.DefaultACL;
			}
			// Setting the same policy is a no-op. It returns false and needs no permission.
			if (securityPolicyID != ACL_ID)
			{
				// Changing a policy requires ManagePermissions on this object, and that check runs
				// before any write.
				if (!HasPermission(ACL.Permission.ManagePermissions))
				{
					throw new OALSafeException(rsMgr.GetText("NoManageUpdatePolicyError"));
				}
				// The security record update and the timestamp bump commit together. If either one
				// throws, Complete is skipped and disposing the scope rolls both back.
				using (TransactionScope transScope = new TransactionScope(scopeOption, options))
				{
					ObjectSecurity os = new ObjectSecurity(DB);
					os.UpdateSecurityRecord(ObjectID, securityPolicyID, OwnerID, ObjectType, UseSystemDatabase);
					UpdateTimestamp();
					transScope.Complete();
					return true;		// Yes it is different and has been updated
				}
			}
			else 
			{
				return false;			// No it is the same and has NOT been updated.
			}
		}

		/// <summary>
		/// Insert an audit event of the object is in the system database
		/// </summary>
		/// <param name="objectType">The object type being audited</param>
		/// <param name="eventType">The type of event to audit</param>
		protected void AuditEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			// put audit entry in System database
			Auditing.AuditEvent(DB.User, ID, ACLName, objectType, Name, eventType);
		}

		/// <summary>
		/// Insert an audit event of the object is in the system database
		/// </summary>
		/// <param name="objectType">The object type being audited</param>
		/// <param name="eventType">The type of event to audit</param>
		/// <param name="name">The name of the object being audited.  This is used in create function where the object we are auditing
		/// doesn't exist yet.</param>
		protected void AuditEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType, string name)
		{
			// put audit entry in System database
			Auditing.AuditEvent(DB.User, ID, ACLName, objectType, name, eventType);
		}

		/// <summary>
		/// Insert an audit event of the object is in the system database
		/// </summary>
		/// <param name="objectType">The object type being audited</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The type of event to audit</param>
		protected void AuditEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			// put audit entry in System database
			Auditing.AuditEvent(DB.User, ID, objectType, Name, attributeNames, attributeValues, attributePreviousValues, eventType);
		}

		/// <summary>
		/// Insert an audit event.  The event can go in either the system datebase or the 
		/// regular database.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		protected void AuditDBEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string path, DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			// Document events also carry the document ID and its audit field data, and they are
			// written inside the current transaction.
			if (this is Document)
			{
				Document doc = (Document)this;
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, null, null, null, eventType, doc.DocumentID.ToString(), true, doc.getAuditFieldData());
			}
			else
			{
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, null, null, null, eventType, null);
			}
		}

		/// <summary>
		/// Insert an audit event.  The event can go in either the system datebase or the 
		/// regular database.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		protected void AuditEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string path,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			Auditing.AuditEvent(DB.User, ID, ACLName, objectType, Name, path, attributeNames, attributeValues, attributePreviousValues, eventType);
		}

		/// <summary>
		/// Insert an audit event.  This event goes in the regular DB, which can be no other but the 
		/// current database.  Unlike the other DB audit functions, this function provides the option
		/// to audit out of a transaction, e.g. when the operation being audited cannot roll-back.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		/// <param name="inTrans">Whether the operation is in a transaction or not</param>
		protected void AuditDBEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string path,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType, bool inTrans = true)
		{
			// inTrans is used only for documents. Other objects take the call without that
			// argument.
			if (this is Document)
			{
				Document doc = (Document)this;
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, attributeNames, attributeValues, 
					attributePreviousValues, eventType, doc.DocumentID.ToString(), inTrans, doc.getAuditFieldData());
			}
			else
			{
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, attributeNames, attributeValues, 
					attributePreviousValues, eventType, null);
			}
		}

		/// <summary>
		/// Insert an audit event.  This event goes in the regular DB, which can be no other but the 
		/// current database.  This function provides the option to audit outside of the current transaction
		/// because the values being audited cannot be rolled back.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		protected void AuditDBEventForQueue(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string path,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			// Passing false writes document audits outside the current transaction, so the entry
			// stays even if the operation is later rolled back.
			if (this is Document)
			{
				Document doc = (Document)this;
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, attributeNames, attributeValues,
					attributePreviousValues, eventType, doc.DocumentID.ToString(), false, doc.getAuditFieldData());
			}
			else
			{
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, ACLName, objectType, Name, path, attributeNames, attributeValues, 
					attributePreviousValues, eventType, null);
			}
		}

		/// <summary>
		/// Insert an audit event.  This does not use the name of the object to get the object ID.
		/// Instead it uses a name that is explicitly declared in the caller.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="name">The name of the object whose event is being audited.</param>
		/// <param name="aclName">The ACL name of the object whose is being audited</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		protected void AuditEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string name, string aclName, string path,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			Auditing.AuditEvent(DB.User, ID, aclName, objectType, name, path, attributeNames, attributeValues, attributePreviousValues, eventType);
		}

		/// <summary>
		/// Insert an audit event.  This does not use the name of the object to get the object ID.
		/// Instead it uses a name that is explicitly declared in the caller.
		/// </summary>
		/// <param name="objectType">The object classification being acted upon.</param>
		/// <param name="name">The name of the object whose event is being audited.</param>
		/// <param name="aclName">The ACL name of the object whose is being audited</param>
		/// <param name="path">The full path the the object being changed.</param>
		/// <param name="attributeNames">The attributes being audited</param>
		/// <param name="attributeValues">The new values of the attributes being audited</param>
		/// <param name="attributePreviousValues">The original values of the attributes being audited</param>
		/// <param name="eventType">The event type of the object being changed.</param>
		protected void AuditDBEvent(DORLERIA.FortisBlue.Server.DataContracts.ObjectTypes objectType, string name, string aclName, string path,
			string[] attributeNames, string[] attributeValues, string[] attributePreviousValues,
			DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType)
		{
			if (this is Document)
			{
				Document doc = (Document)this;
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, aclName, objectType, name, path, attributeNames, attributeValues, 
					attributePreviousValues, eventType, doc.DocumentID.ToString(), true, doc.getAuditFieldData());
			}
			else
			{
				// put audit entry in System (specified) database 
				Auditing.AuditEvent(DB.User, DB, ID, aclName, objectType, name, path, attributeNames, attributeValues, 
					attributePreviousValues, eventType, null);
			}
		}

		/// <summary>
		/// The object's ID.
		/// </summary>
		public Guid ID
		{ 
			get { return objectID; }
		}

		/// <summary>
		/// The object's ACL.
		/// </summary>
		public Guid ACL_ID
		{ 
			get 
			{
				if (objectACL == Guid.Empty)
				{
					return getACL();
				}
				return objectACL; 
			}
		}

		/// <summary>
		/// The object's name.
		/// </summary>
		public string Name
		{ 
			get { return objectName; }
		}

		/// <summary>
		/// The correct ACLName for the object.  If the ACL is not set, return a null string.
		/// </summary>
		public string ACLName
		{
			get 
			{
				// getACL both loads and caches objectACL, so the name lookup below uses the loaded
				// ID. An object with no ACL, such as one in the audit database, yields an empty
				// name.
				if (objectACL == Guid.Empty && getACL() == Guid.Empty)
				{
					return "";
				}
				// The sentinel marks a name that has not been fetched yet. Once resolved, the name
				// is kept for the life of this instance.
				if (objectACLName == NOTSETINDICATOR)
				{
					ACL currentACL = ACLFactory.GetFactory().GetACL(DB, objectACL);
					objectACLName = currentACL.GetACLName();
				}
				return objectACLName; 
			}
		}

		/// <summary>
		/// The object's timestamp.
		/// </summary>
		public Rowver Timestamp
		{ 
			get { return objectTimestamp; }
		}

		/// <summary>
		/// The user's effect permissions (e.g. permissions based on group membership) for this object.
		/// </summary>
		public virtual byte[] Permissions
		{
			get 
			{
				// When InitObjectPermissions has cached the ACL entries, the effective rights are
				// computed from that cache. Otherwise every read of this property queries the
				// database.
				if (objectPermissionsObtained)
				{
					return GetUsersEffectivePermissions(objectPermissions);
				}
				else
				{
					return GetUsersPermissions(objectID, objectType); 
				}
			}
		}

		/// <summary>
		/// Object permissions as a structure.
		/// </summary>
		public ACLPerms ACLPermissions
		{
			get
			{
				return ACL.GetACLPerms(Permissions);
			}
		}

		/// <summary>
		/// The date the object was added to the database.
		/// </summary>
		public DateTime DateCreated
		{
			get { return dateCreated; }
		}
		
		/// <summary>
		/// The last date the object was modified.
		/// </summary>
		public DateTime DateModified
		{
			get { return dateModified; }
		}

		/// <summary>
		/// The object's description.
		/// </summary>
		public string Description
		{
			get  
			{ return description; }
		}

		/// <summary>
		/// The name of the owner of the object.
		/// </summary>
		public string OwnerName
		{
			get
			{
				// An empty or system owner ID, or an owner whose name can no longer be resolved,
				// is shown as the system owner name.
				if (ownerID == Guid.Empty || ownerID == UserGrp.SystemObjectOwnerID)
				{
					return UserGrp.SystemObjectOwnerName;
				}
				string ownername = UserGrp.GetUserNameFromID(ownerID);
				if (ownername == "")
				{
					return UserGrp.SystemObjectOwnerName;
				}
				return ownername;
			}
		}

		/// <summary>
		/// When an object is added to a container, a record -- a location record -- is created 
		/// in the database that links that object with the object's container.  TimeAdded is 
		/// the time that the record was created and the object was added to the container.
		/// </summary>
		public DateTime TimeAdded
		{
			get { return timeAdded; }
			set { timeAdded = value; }
		}

		/// <summary>
		/// Test to ensure that ACL and ACL time-stamps match.
		/// </summary>
		private bool ArePermissionsCurrent()
		{
			if (objectPermissionsObtained)
			{
				// Re-reading the ACL ID from the database and storing it means a policy switched
				// to a different ACL is compared against the new ACL.
				Guid tmpACL = ObjectACL = getACL();
				// If there is no ACL, or no ACL timestamp was ever recorded, there is nothing to
				// compare, so the permissions count as current.
				if (tmpACL != Guid.Empty && aclTimestamp != null)
				{
					ACL currACL = new ACL(DB, tmpACL);
					return (aclTimestamp == currACL.GetTimestamp());
				}
			}
			// Permissions that were never cached cannot be stale, because they are fetched fresh
			// every time.
			return true;
		}

		/// <summary>
		/// Compare an object's timestamp to the timestamp it has on the database (the latest value).
		/// </summary>
		/// <returns>True for a match, false otherwise (object timestamp value stale).</returns>
		internal virtual bool IsObjectCurrent()
		{
			// Without both columns and a non-empty ID there is nothing to compare against, so the
			// object is reported as current.
			if (timestampColumn != null && objectIDColumn != null && objectID != Guid.Empty)
			{
				// A check window of 0 means every call goes to the database. Otherwise the object
				// is trusted until the window expires. For example, with 30 seconds and a last
				// check at 10:00:00, the next query happens only after 10:00:30.
				if (maxTimeBetweenTimestampChecksInSeconds == 0 ||
					timestampLastChecked.AddSeconds(maxTimeBetweenTimestampChecksInSeconds) < DateTime.UtcNow)
				{
					// The check time is recorded before the query, so repeated calls inside the
					// window return true without touching the database.
					timestampLastChecked = DateTime.UtcNow;
					Rowver dbTimestamp = GetTimestamp(timestampColumn, objectIDColumn, objectID);
					// If the row itself has changed, the object is stale and the ACL comparison is
					// not needed.
					if (dbTimestamp != objectTimestamp)
					{
						return false;
					}
					// The row is unchanged, but the ACL behind it may have been edited. That is
					// checked by comparing ACL timestamps.
					return ArePermissionsCurrent();
				}
			};
			// This is also reached when the check window has not yet expired.
			return true;
		}

		/// <summary>
		/// Updates the object's timestamp.
		/// </summary>
		/// <returns>The updated timestamp.</returns>
		protected int UpdateTimestamp()
		{
			if (timestampColumn != null && objectIDColumn != null && objectID != Guid.Empty)
			{
				return UpdateTimestamp(timestampColumn, objectIDColumn, objectID);
			}
			LogManager.LogError(new OALException(rsMgr.GetText("TimestampNotUpdated")));	
			return 0;
		}

		/// <summary>
		/// Updates the timestamps for an array of object IDs.
		/// </summary>
		internal int UpdateTimestamp(params Guid[] objectIDs)
		{
			if (timestampColumn != null && objectIDColumn != null && objectIDs != null && objectIDs.Length > 0)
			{
				return UpdateTimestamp(timestampColumn, objectIDColumn, objectIDs);
			}
			LogManager.LogError( new OALException(rsMgr.GetText("TimestampNotUpdated")) );	
			return 0;
		}

		/// <summary>
		/// Gets the latest timestamp for the object.
		/// </summary>
		/// <returns>The latest timestamp for this object.</returns>
		protected Rowver GetTimestamp()
		{
			if (timestampColumn != null && objectIDColumn != null && objectID != Guid.Empty)
			{
				return GetTimestamp(timestampColumn, objectIDColumn, objectID);
			}
			LogManager.LogError( new OALException(rsMgr.GetText("TimestampNotObtained")));		
			return new Rowver();
		}

		/// <summary>
		/// Whether the user has permissions to either view or edit the object.
		/// Derived objects override this; the base object has no permissions.
		/// </summary>
		/// <param name="permission">The permission to test for (e.g. Modify</param>
		/// <returns>Whether this object has the requested permission for the current user.</returns>
		internal virtual bool HasPermission(ACL.Permission permission)
		{
			// The base answer is always false. UpdateSecurityPolicyID therefore rejects policy
			// changes unless a derived type grants ManagePermissions.
			return false;
		}

		/// <summary>
		/// Return's the path for this object.  We don't want to call ObjectFactory.GetObjectPath or a function
		/// that relies on ObjectFactory because we don't have fully formed objects and even if we did, it would be expensive.  So
		/// this simply returns the name since path operations are overridden where children need a path.
		/// </summary>
		/// <returns>The object name. </returns>
		public virtual string GetPath()
		{ 
			// Types that need a full path override this method. The base version returns only the
			// name.
			return Name;
		}

		/// <summary>
		/// Adds object type and DB data columns to a data set (tables within).  The particular
		/// data columns are not visible to high-level APIS to the user.  Instead, they are used to
		/// unscramble data ran through the PDBOjectSecurityVw view.
		/// </summary>
		/// <param name="dataSet">A data set</param>
		/// <param name="tablename">A table name</param>
		/// <param name="objectType">An object type</param>
		protected virtual void AddColumnData(DataSet dataSet, string tablename, FortisObjectType objectType)
		{
			if (dataSet.Tables.Contains(tablename))
			{
				DataTable dt = dataSet.Tables[tablename];
				// DataColumnCollection.Add throws if a column of that name already exists, so this
				// must run only once per table.
				DataColumn typeColumn = dt.Columns.Add(objectTypeColumnName, System.Type.GetType("System.Int32"));
				DataColumn dbColumn = dt.Columns.Add(objectDBColumnName, System.Type.GetType("System.Guid"));
				foreach (DataRow row in dt.Rows)
				{
					row[typeColumn] = (int)objectType;
					row[dbColumn] = DB.ID;
				}
				// The columns are made read-only only after every row has been filled, because
				// writing to a read-only column throws.
				typeColumn.ReadOnly = true;
				typeColumn.ExtendedProperties.Add("Hidden", true);
				dbColumn.ReadOnly = true;
				dbColumn.ExtendedProperties.Add("Hidden", true);
				// AcceptChanges keeps the filled values from showing up as pending modifications.
				dataSet.AcceptChanges();
		}
		}

		/// <summary>
		/// Get the number of records viewable on a given view or table.
		/// </summary>
		/// <param name="tableOrView">A view or table to search in.</param>
		/// <param name="matchColumns">Columns to match</param>
		/// <param name="matchValues">Column values to match</param>
		/// <param name="logicalOptions">Optional logical operator for AND/OR statements</param>
		/// <param name="operators">Different variables for operator e.g. '=', '>', '<' for each argument.</param>
		/// <param name="doCheckoutFiltering">Whether to filter out checked out documents or not.</param>
		/// <returns>The number of records that match and are viewable by the user.</returns>
		protected int GetViewableCount(DataTable tableOrView, DataColumn[] matchColumns, string[] matchValues, 
			string[] logicalOptions, string[] operators, bool doCheckoutFiltering)
		{
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				// Administrators pass permission 0 instead of View. The system database tests
				// global administrator status, while other databases test database administrator
				// status. The same selection is repeated in every viewable-records method.
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			DataSet ds = GetCountViaStoredProc(tableOrView, matchColumns, matchValues, logicalOptions, operators, ObjectIDColumn,
				p, ObjectType, doCheckoutFiltering);
			// Only a single-row, single-column result is read as the count, and the cell must hold
			// an int for the cast. Any other shape yields 0.
			if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 && ds.Tables[0].Columns.Count == 1)
			{
				return (int)ds.Tables[0].Rows[0][0];
			}
			return 0;
		}

		/// <summary>
		/// Get the record viewable on a given table, sorting the recordset by the supplied 'orderBy'. 
		/// It behooves the caller to assure that an index on the orderBy column is valid for the search criteria.
		/// </summary>
		/// <param name="dataSet">Data set to search in.</param>
		/// <param name="viewName">View to search in -- view with some concept of rows having owner and ACL columns.</param>
		/// <param name="colArray">Columns in the resulting record set.</param>
		/// <param name="matchColumn">Column value to match</param>
		/// <param name="matchValue">Comparison value for matchColumn</param>
		/// <param name="markedAsDeletedColumn">If we are operating against PDBObjectSecurityVw, the column that indicates whether or not we want only the marked as deleted records.</param>
		/// <param name="orderBy">Column order by which to sort results.</param>
		/// <param name="doCheckoutFiltering">Whether to filter out checked out documents or not.</param>
		/// <param name="whereClauseAddition">An additional where clause</param>
		/// <param name="getCount">Whether we want a count returned.</param>
		/// <param name="count">This is only returned when wanted and parameter getCount is true.</param>
		/// <returns>The result set as a <see cref="DataSet"/>.</returns>
		protected DataSet GetViewableRecords(DataSet dataSet, string viewName, string tableMapping, DataColumn[] colArray,
			DataColumn matchColumn, string matchValue, DataColumn markedAsDeletedColumn, string orderBy, bool doCheckoutFiltering,
			string whereClauseAddition, bool getCount, out long count)
		{
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			// Insert MarkAsDeleted criteria
			System.Text.StringBuilder whereClause = new System.Text.StringBuilder();
			if (markedAsDeletedColumn != null)
			{
				// Rows marked as deleted are excluded. A caller's extra clause is wrapped in
				// parentheses so an OR inside it cannot escape the AND. For example: Deleted =
				// false AND (a = 1 OR b = 2).
				whereClause.Append(FormatColumnname(markedAsDeletedColumn.ColumnName) + " = " + FormatLiteral(false));
				if (whereClauseAddition != null && whereClauseAddition != "")
				{
					whereClause.Append(" AND (" + whereClauseAddition + ")");
				}
			}
			else if (whereClauseAddition != null && whereClauseAddition != "")
			{
				// With no deleted-flag column, the caller's clause is passed as is.
				whereClause.Append(whereClauseAddition);
			}
			else
			{
				whereClause = null; // Passing null has the effect of returning all.
			}

			return GetRecordsViaStoredProc(dataSet, viewName, tableMapping, colArray,
				matchColumn, matchValue, false, whereClause == null ? null : whereClause.ToString(), orderBy, ObjectIDColumn, p, ObjectType, 
				doCheckoutFiltering, getCount, out count);
		}

		/// <summary>
		/// Get the viewable records on a given table, sorting the recordset by the supplied 'orderBy'.
		/// It behooves the caller to assure that an index on the orderBy column is valid for the search criteria.
		/// </summary>
		/// <param name="tableName">Table to search in.</param>
		/// <param name="colArray">Columns in the resulting record set.</param>
		/// <param name="matchColumn">Column value to match</param>
		/// <param name="matchValue">Comparison value for matchColumn</param>
		/// <param name="markedAsDeletedColumn">If we are operating against PDBObjectSecurityVw, the column that indicates whether or not we want only the marked as deleted records.</param>
		/// <param name="orderBy">Column order by which to sort results.</param>
		/// <returns>The result set as a <see cref="DataSet"/>.</returns>
		protected DataSet GetViewableRecords(string tableName, string tableMapping, DataColumn[] colArray, 
			DataColumn matchColumn, string matchValue, DataColumn markedAsDeletedColumn, string orderBy)
		{
			DataSet viewableRecords = new DataSet();
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			// Insert MarkAsDeleted criteria
			System.Text.StringBuilder whereClause = new System.Text.StringBuilder();
			long count;
			if (markedAsDeletedColumn != null)
			{
				// Unlike the overload above, an empty clause is passed as an empty string rather
				// than null when there is no deleted-flag column.
				whereClause.Append(FormatColumnname(markedAsDeletedColumn.ColumnName) + " = " + FormatLiteral(false));
			}

			return GetRecordsViaStoredProc(viewableRecords, tableName, tableMapping, colArray,
					matchColumn, matchValue, false, whereClause.ToString(), orderBy, ObjectIDColumn, p, ObjectType, false, false, out count);
		}

		/// <summary>
		/// Get the viewable records on a given table, sorting the recordset by the supplied 'orderBy'.
		/// It behooves the caller to assure that an index on the orderBy column is valid for the search criteria.
		/// </summary>
		/// <param name="tableName">Table to search in.</param>
		/// <param name="colArray">Columns in the resulting record set.</param>
		/// <param name="whereClause">An entire where clause to search on.</param>
		/// <param name="markedAsDeletedColumn">If we are operating against PDBObjectSecurityVw, the column that indicates whether or not we want only the marked as deleted records.</param>
		/// <param name="orderBy">Column order by which to sort results.</param>
		/// <returns>The result set as a <see cref="DataSet"/>.</returns>
		protected DataSet GetViewableRecords(string tableName, string tableMapping, DataColumn[] colArray, 
			string whereClause, DataColumn markedAsDeletedColumn, string orderBy)
		{
			DataSet viewableRecords = new DataSet();
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			// Insert MarkAsDeleted criteria
			System.Text.StringBuilder markAsDeletedWhere = new System.Text.StringBuilder("");
			long count;
			if (markedAsDeletedColumn != null)
			{
				markAsDeletedWhere.Append(FormatColumnname(markedAsDeletedColumn.ColumnName) + " = " + FormatLiteral(false));
				// Both sides are parenthesized so the deleted filter applies to the whole caller
				// clause. For example: (x OR y) AND (Deleted = false).
				whereClause = "(" + whereClause + ") AND (" + markAsDeletedWhere.ToString() + ")";
			}

			return GetRecordsViaStoredProc(viewableRecords, tableName, tableMapping, colArray,
				null, null, false, whereClause, orderBy, ObjectIDColumn, p, ObjectType, false, false, out count);
		}

		/// <summary>
		/// Get the records that are only marked as deleted viewable on a given view.
		/// </summary>
		/// <param name="viewName">A view to search in -- a view with some concept of rows having owner and ACL columns.</param>
		/// <param name="dataSet">Data set to search in.</param>
		/// <param name="colArray">Columns in the resulting record set.</param>
		/// <param name="matchColumn">Column value to match</param>
		/// <param name="matchValue">Comparison value for matchColumn</param>
		/// <param name="markedAsDeletedColumn">If we are operating against PDBObjectSecurityVw, the column that indicates whether or not we want only the marked as deleted records.</param>
		/// <param name="orderBy">Column order by which to sort results.</param>
		/// <returns>The result set as a <see cref="DataSet"/>.</returns>
		protected DataSet GetViewableMarkedAsDeletedRecords(DataSet dataSet, string viewName, string tableMapping, DataColumn[] colArray, 
			DataColumn matchColumn, string matchValue, DataColumn markedAsDeletedColumn, string orderBy)
		{
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			// Insert MarkAsDeleted criteria
			System.Text.StringBuilder whereClause = new System.Text.StringBuilder("");
			long count;
			if (markedAsDeletedColumn != null)
			{
				// This overload selects only rows flagged as deleted, the reverse of
				// GetViewableRecords.
				whereClause.Append(FormatColumnname(markedAsDeletedColumn.ColumnName) + " = " + FormatLiteral(true));
			}
			return GetRecordsViaStoredProc(dataSet, viewName, tableMapping, colArray,
				matchColumn, matchValue, false, whereClause.ToString(), orderBy, ObjectIDColumn, p, ObjectType, false, false, out count);
		}

		/// <summary>
		/// Get the records that are only marked as deleted viewable on a given view.
		/// </summary>
		/// <param name="tableName">Table to search in.</param>
		/// <param name="colArray">Columns in the resulting record set.</param>
		/// <param name="matchColumn">Column value to match</param>
		/// <param name="matchValue">Comparison value for matchColumn</param>
		/// <param name="markedAsDeletedColumn">If we are operating against PDBObjectSecurityVw, the column that indicates whether or not we want only the marked as deleted records.</param>
		/// <param name="orderBy">Column order by which to sort results.</param>
		/// <returns>The result set as a <see cref="DataSet"/>.</returns>
		protected DataSet GetViewableMarkedAsDeletedRecords(string tableName, string tableMapping, DataColumn[] colArray, 
			DataColumn matchColumn, string matchValue, DataColumn markedAsDeletedColumn, string orderBy)
		{
			DataSet viewableRecords = new DataSet();
			ACL.Permission p;
			if (UseSystemDatabase)
			{
				p = DB.User.IsAdministrator ? 0 : ACL.Permission.View;
			}
			else
			{
				p = DB.IsUserDBAdmin ? 0 : ACL.Permission.View;
			}

			// Insert MarkAsDeleted criteria
			System.Text.StringBuilder whereClause = new System.Text.StringBuilder("");
			long count;
			if (markedAsDeletedColumn != null)
			{
				whereClause.Append(FormatColumnname(markedAsDeletedColumn.ColumnName) + " = " + FormatLiteral(true));
			}

			return GetRecordsViaStoredProc(viewableRecords, tableName, tableMapping, colArray,
				matchColumn, matchValue, false, whereClause.ToString(), orderBy, ObjectIDColumn, p, ObjectType, false, false, out count);
		}

		/// <summary>
		/// Replaces any tags in the name string with the corresponding derived value.
		/// </summary>
		/// <param name="name">The source name.</param>
		/// <param name="containerID">The container object.</param>
		/// <returns>The source name with embedded variables replaced by the derived values.</returns>
		private string replaceVariableInName(string name, Guid containerID)
		{
			int cp;			// character position in the string
			
			// DateTime variable: replaced with the current date and time.
			while ((cp = name.ToUpper().IndexOf(DateTimeVariable)) != -1)
			{
				string pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Trim() + " " 
					+ System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern.Trim();
				string searchString = name.Substring(cp, DateTimeVariable.Length);
				// UTC time is used, but formatted with the current culture's date and time
				// patterns.
				DateTime dt = System.DateTime.UtcNow;
				string replaceString = dt.ToString(pattern);
				// '/' and ':' become '.' because the non-strict CleanName would otherwise strip
				// them and run the date parts together.
				replaceString = replaceString.Replace('/', '.');
				replaceString = replaceString.Replace(':', '.');
				name = name.Replace(searchString, replaceString);
			}
			// DateTimeMS variable: replaced with the current date and time to the milliseconds.
			if ((cp = name.ToUpper().IndexOf(DateTimeMSVariable)) != -1)
			{
				string pattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Trim() + " " 
					+ System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern.Trim();
				// With a 12-hour pattern, milliseconds go before the AM/PM designator. For
				// example, "h:mm:ss tt" becomes "h:mm:ss:fff tt". Without one, ":fff" is appended
				// at the end.
				if (pattern.EndsWith(" tt"))
				{
					pattern = pattern.Replace(" tt", ":fff tt");
				}
				else
				{
					pattern += ":fff";
				}

				do
				{
					string searchString = name.Substring(cp, DateTimeMSVariable.Length);
					// UtcNow is read again on each pass, so tags with different casing can get
					// slightly different millisecond values.
					string replaceString = System.DateTime.UtcNow.ToString(pattern);
					replaceString = replaceString.Replace('/', '.');
					replaceString = replaceString.Replace(':', '.');
					name = name.Replace(searchString, replaceString);
					// Keep looping until we can't find any more matches.
					cp = name.ToUpper().IndexOf(DateTimeMSVariable);
				} while (cp != -1);
			}

			// ForceUniqueName variable: removed from the name.
			if (name.ToUpper().IndexOf(ForceUniqueName) != -1)
			{
				// The unique-name tag is removed from the name here and replaced with nothing.
				while ((cp = name.ToUpper().IndexOf(ForceUniqueName)) != -1)
				{
					string searchString = name.Substring(cp, ForceUniqueName.Length);
					name = name.Replace(searchString, "");
				}
			};
			
			return name;
		}

		/// <summary>
		/// Remove inappropriate characteres from a string, transforming directory paths and user input.
		/// </summary>
		/// <param name="name">The source name.</param>
		/// <param name="strict">remove ALL non-alphanumerics (except _,-, and space) from the name.</param>
		/// <returns>The source name stripped of characters not acceptable in the environment OR user database.</returns>
		protected string CleanName(string name, bool strict=false)
		{
			// Strict mode keeps only ASCII letters, digits, underscore, hyphen and space.
			// Otherwise only the characters / \ : * ? " < > | are removed.
			string outName = strict ? System.Text.RegularExpressions.Regex.Replace(name, @"[^a-zA-Z0-9_\- ]", "") 
				: System.Text.RegularExpressions.Regex.Replace(name, @"[/\:*?""<>|]", "");
			return outName;
		}

		/// <summary>
		/// Testing for GUID is ok.  Testing for Type name required full RS query.
		/// </summary>
		/// <param name="typeNameOrID">The type's name or id</param>
		/// <returns>The ID of the type.</returns>
		protected Guid GetTypeID(string typeNameOrID)
		{
			Guid TypeID;
			// A null or empty input gives Guid.Empty without an exception.
			if (typeNameOrID == null || typeNameOrID == "")
			{
				TypeID = Guid.Empty;
			}
			else if (IsGuid(typeNameOrID))
			{
				try
				{
					// Text that passes IsGuid may still fail to parse. In that case it is treated
					// as a type name.
					TypeID = new Guid(typeNameOrID);
				}
				catch (Exception)
				{
					TypeID = FortisType.GetIDByName(DB, typeNameOrID);
					if (TypeID == Guid.Empty)
					{
						throw new OALSafeException(rsMgr.GetText("TypeNotFound"));
					}
				}
			}
			else
			{
				TypeID = FortisType.GetIDByName(DB, typeNameOrID);
				if (TypeID == Guid.Empty)
				{
					throw new OALSafeException(rsMgr.GetText("TypeNotFound"));
				}
			}
			return TypeID;
		}

		/// <summary>
		/// Is the string a GUID.
		/// </summary>
		/// <param name="testString">A string to evaluate as to whether it is a GUID or not.</param>
		protected bool IsGuid(string testString)
		{
			if (testString == null || testString == "")
			{
				return false;
			}
			// This checks only the character set, not the GUID format. For example, "abc" passes,
			// which is why GetTypeID falls back to a name lookup when parsing fails.
			System.Text.RegularExpressions.Match match = 
				System.Text.RegularExpressions.Regex.Match(testString, @"[^0-9a-fA-F\-{}\(\)]",System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
			return (match.Length == 0);
		}

		/// <summary>
		/// Replaces global variable tokens with the real world values.
		/// </summary>
		/// <param name="possibleGlobalVariableString">A string that is expected to contain tokens that represent global variables.</param>
		/// <returns>Returns the same string but with the tokens replaced with the values.</returns>
		protected string ReplaceGlobalVariables(string possibleGlobalVariableString)
		{
			try
			{
				return ResolveVariableFactory.GetFactory().GetResolveVariable(DB).ResolveQueryString(this, possibleGlobalVariableString, 0);
			}
			catch(Exception ex)
			{
				LogManager.LogError(ex);
				return string.Empty;
			}

		}
		/// <summary>
		/// Global variables in the name are resolved.
		/// Date and time variables are replaced with the current date and time.
		/// Characters that are not allowed are removed from the name.
		/// </summary>
		/// <param name="containerID">The container ID.</param>
		protected string GetVariableName(string name, Guid containerID)
		{
			if (name == null || name == "")
			{
				throw new OALException(rsMgr.GetText("PathNameNotSpecified"));
			}
			// The order matters. Global variables are resolved first, then the date tags, and
			// cleaning runs last so that substituted values are cleaned too. If resolution fails,
			// it is logged and the name becomes empty.
			name = ReplaceGlobalVariables(name);
			return CleanName(replaceVariableInName(name, containerID));
		}

		/// <summary>
		/// Creates a path record for the object in the object factory location table.
		/// </summary>
		/// <param name="namedObject">A named object (has children).</param>
		/// <param name="containerID">Place object objectContainer in.</param>
		protected void SetName(ObjectBase namedObject, Guid containerID)
		{
			PathNames pNames = new PathNames(DB);
			// The insert must affect exactly one row. Any other count is raised as
			// InsertNameError.
			if ( pNames.InsertName(namedObject.ID, namedObject.ObjectType, CleanName(namedObject.Name), containerID) != 1 )
			{
				throw new OALException(rsMgr.GetText("InsertNameError"));
			}
		}

		/// <summary>
		/// Creates a path record for the object in the object factory location table.
		/// </summary>
		/// <param name="objectID">The ID of the object.</param>
		/// <param name="name">Object name.</param>
		/// <param name="type">Type of object.</param>
		/// <param name="containerID">Place object objectContainer in.</param>
		protected void SetName( Guid objectID, string name, DORLERIAObjectType type, Guid containerID)
		{
			PathNames pNames = new PathNames(DB);
			if ( pNames.InsertName(objectID, type, CleanName(name), containerID) != 1 )
			{
				throw new OALException(rsMgr.GetText("InsertNameError"));
			}
		}

		/// <summary>
		/// Creates a path record for the object in the object factory location table.  To be used when a
		/// document is being renamed to prevent the renamed document from inheriting the old document's settings (comments, rights, etc.)
		/// </summary>
		/// <param name="namedObject">A named object (has children).</param>
		/// <param name="containerID">Place object objectContainer in.</param>
		/// <param name="documentID">ID of the document being renamed.</param>
		protected int SetDocumentName(ObjectBase namedObject, Guid documentID, Guid containerID)
		{
			PathNames pNames = new PathNames(DB);
			// The record is keyed by documentID rather than namedObject.ID, so the renamed
			// document gets its own location entry.
			if ( pNames.InsertName(documentID, namedObject.ObjectType, CleanName(namedObject.Name), containerID) != 1 )
			{
				throw new OALException(rsMgr.GetText("InsertNameError"));
			}
			return 1;

		}

		/// <summary>
		/// Creates a path record for an existing object in the object factory location table.
		/// </summary>
		/// <param name="objectID">An ID of an existing object.</param>
		/// <param name="name">Object name.</param>
		/// <param name="type">Type of object.</param>
		/// <param name="containerID">Container ID</param>
		/// <returns>number of rows affected.</returns>
		protected int ResetName( Guid objectID, string name, DORLERIAObjectType type, Guid containerID)
		{
			PathNames pNames = new PathNames(DB);
			// If the rename did not affect exactly one row, a new location record is inserted
			// instead. SetName throws if that insert fails, so the return value is always 1.
			if ( pNames.UpdateName(objectID, CleanName(name)) != 1 )
			{
				SetName(objectID, name, type,  containerID);
			}
			return 1;
		}

		/// <summary>
		/// Updates a path record for an existing object in the object factory location table. Does
		/// not update the actual record time.
		/// </summary>
		/// <param name="objectID">An ID of an existing object.</param>
		/// <param name="containerID">New parent container id for that object.</param>
		/// <returns>number of rows affected.</returns>
		protected int ResetLocation( Guid objectID, Guid containerID, DORLERIAObjectType type, string name )
		{
			PathNames pNames = new PathNames(DB);
			// If the move did not affect exactly one row, a location record is inserted in the
			// target container. Failure surfaces as an exception from SetName, never as a return
			// value.
			if (pNames.UpdateLocation(objectID, containerID) != 1 )
			{
				SetName(objectID, name, type, containerID);
			}
			return 1;
		}

		/// <summary>
		/// Removes a path record for an object in the object factory location table.
		/// </summary>
		/// <param name="objectID">An ID of an existing object.</param>
		/// <returns>number of rows affected.</returns>
		protected int RemoveName( Guid objectID)
		{
			PathNames pNames = new PathNames(DB);
			// The delete's row count is not checked, so this always returns 1.
			pNames.DeleteName(objectID);
			return 1;
		}

		/// <summary>
		/// Gets a unique name based off a basename given.
		/// </summary>
		/// <param name="containerObject">The container used to determine uniqueness against.</param>
		/// <param name="basename">The base name to use off of.</param>
		/// <returns>A unique name.</returns>
		protected string GetUniqueName(ObjectBase containerObject, string basename)
		{
			// Candidates are tried in order: basename, then basename2, basename3 and so on. For
			// example, if "Report" and "Report2" both exist, the result is "Report3". Each
			// candidate costs one query.
			int count = 2;
			basename = CleanName(basename);
			PathNames pNames = new PathNames(containerObject.DB);
			string unique = basename;
			while (pNames.NameExistsInContainer(containerObject.ID, unique))
			{
				unique = basename + count.ToString();
				count++;
			}
			return unique;

		}

		/// <summary>
		/// Tests to see if the child is the same as the name supplied.
		/// </summary>
		/// <param name="containerObject">The container used to determine uniqueness against.</param>
		/// <param name="childName">The child's name.</param>
		/// <param name="childID">The Child's ID.</param>
		protected bool IsSameObject(ContainerBase containerObject, string childName, Guid childID)
		{
			childName = CleanName(childName);
			if (childID == new PathNames(DB).GetChildIdFromName(containerObject.ID, childName))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks to see if the name exists in the container.  If it does, an 
		/// exception is thrown.  If not, the name is cleaned up and returned
		/// </summary>
		/// <param name="strict">remove ALL non-alphanumerics (except _,-, and space) from the name.</param>
		protected string TestUniquenessAndCleanName(ObjectBase containerObject, string name, bool strict = false)
		{
			name = CleanName(name, strict);
			// A null container means a top-level database object. Its name is checked against the
			// Guid.Empty container.
			if (containerObject == null)		// Adding to the database object
			{
				TestUniquenessAndCleanName(name);					
				return name;
			}
			PathNames pNames = new PathNames(DB);
			if (pNames.NameExistsInContainer(containerObject.ID,name))
			{
				string containerType;
				// Exact type matches pick the message wording. Any other container type, including
				// subclasses, is described as a database object.
				if (containerObject.GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Folder"))
				{
					containerType = rsMgr.GetText("FolderObject");
				}
				else if (containerObject.GetType() == System.Type.GetType("DORLERIA.Fortis.OAL.Internal.Inboxes"))
				{
					containerType = rsMgr.GetText("InboxObject");
				}
				else
				{
					containerType = rsMgr.GetText("DatabaseObject");
				}
				throw new OALSafeException(string.Format(rsMgr.GetText("DuplicateNameInFolder"), name, containerType, containerObject.Name));
			}
			return name;
		}

		/// <summary>
		/// Tests if the name supplied already exists at the database level.
		/// </summary>
		/// <param name="name">The name to check for uniqueness.</param>
		private void TestUniquenessAndCleanName(string name)
		{
			PathNames pNames = new PathNames(DB);
			if (pNames.NameExistsInContainer(Guid.Empty, name))
			{
				string containerType = rsMgr.GetText("DatabaseObject");
				throw new OALSafeException(string.Format(rsMgr.GetText("DuplicateNameInFolder"), name, containerType, DB.Name));
			}
			return;
		}
		
		/// <summary>
		/// Get the fortis type from a dorleria type.
		/// </summary>
		/// <param name="dorleriaType">A DORLERIA type.</param>
		/// <returns>A Fortis type.</returns>
		protected FortisObjectType GetFortisObjectType(DORLERIAObjectType dorleriaType)
		{
			switch (dorleriaType)
			{
				case DORLERIAObjectType.Type: return FortisObjectType.Type;
				// Fields, global variables and external data sources have no Fortis type and map
				// to Unset, as does any unknown value.
				case DORLERIAObjectType.Field: return FortisObjectType.Unset;
				case DORLERIAObjectType.Folder: return FortisObjectType.Folder;
				case DORLERIAObjectType.Query: return FortisObjectType.Query;
				case DORLERIAObjectType.Document: return FortisObjectType.Document;
				case DORLERIAObjectType.Annotation: return FortisObjectType.Annotation;
				case DORLERIAObjectType.GlobalVariable: return FortisObjectType.Unset;
				case DORLERIAObjectType.ExternalDataSource: return FortisObjectType.Unset;
				default: return FortisObjectType.Unset;
			}
		}

		/// <summary>
		/// Converts a variable <seealso cref="ArrayList"/> to a <seealso cref="DataColumn"/> array.
		/// </summary>
		/// <param name="arrayList">The <seealso cref="ArrayList"/> of columns to convert.</param>
		/// <returns>A <seealso cref="DataColumn"/> array.</returns>
		protected DataColumn[] convertArrayList(ArrayList arrayList)
		{
			// An empty or null list yields null rather than an empty array. Callers must handle
			// null.
			if (arrayList == null || arrayList.Count == 0)
			{
				return null;
			}
			DataColumn[] columnArray = new DataColumn[arrayList.Count];
			for (int i=0; i < arrayList.Count; i++)
			{
				columnArray[i] = (DataColumn)arrayList[i];
			}
			return columnArray;
		}

		/// <summary>
		/// Converts a variable <seealso cref="ArrayList"/> to a string array.
		/// </summary>
		/// <param name="arrayList">The <seealso cref="ArrayList"/> to convert.</param>
		/// <returns>A string array.</returns>
		protected string[] convertArrayListToStringArray(ArrayList arrayList)
		{
			// An empty or null list yields null. Each element must be a string, or the cast
			// throws.
			if (arrayList == null || arrayList.Count == 0)
			{
				return null;
			}
			string[] stringArray = new string[arrayList.Count];
			for (int i=0; i < arrayList.Count; i++)
			{
				stringArray[i] = (string)arrayList[i];
			}
			return stringArray;
		}

		/// <summary>
		/// Creates a <seealso cref="DataColumn"/> from a <seealso cref="Field"/>.
		/// </summary>
		/// <param name="field">The <seealso cref="Field"/> that serves as the pattern for the <seealso cref="DataColumn"/>.</param>
		/// <returns>A new <seealso cref="DataColumn"/>.</returns>
		protected DataColumn setColumn(Field field)
		{
			DataColumn column = new DataColumn(field.ColumnName);
			string dataType = field.DataType;
			column.ExtendedProperties.Add("DataType", dataType);
			// Only character types get a MaxLength. Other types leave it unlimited.
			if (dataType == "Character" || dataType == "Unicode Character")
			{
				column.MaxLength = field.Size;
			}
			if (dataType == "Decimal")
			{
				// Precision and scale are kept as strings in the extended properties.
				column.ExtendedProperties.Add("Precision", field.Precision.ToString());
				column.ExtendedProperties.Add("Scale", field.Scale.ToString());
			}
			if (field.Required)
			{
				column.AllowDBNull = false;
			}
			else
			{
				column.AllowDBNull = true;
			}
			column.ExtendedProperties.Add("Unique", field.Unique);
			return column;
		}	

		/// <summary>
		/// Finds an offset in a string array.
		/// </summary>
		/// <param name="find">The string to find.</param>
		/// <param name="names">The string array to search in.</param>
		/// <returns>The offset in the string array. Returns -1 if not found.</returns>
		protected int FindOffset(string find, string[] names)
		{
			// The offset of the first exact, case-sensitive match is returned.
			int possibileOffset = 0;
			foreach (string name in names)
			{
				if (find == name)
				{
					return possibileOffset;
				}
				possibileOffset++;
			}
			return -1;
		}

		/// <summary>
		/// Gets the permissions on an object and stores them for use by the object itself only.
		/// </summary>
		protected virtual void InitObjectPermissions()
		{
			// Permissions are only cached when the "GetObjectPermissions" setting is exactly "on".
			// Otherwise Permissions keeps querying per call.
			if (DataAccessBase.settings["GetObjectPermissions"] == "on")
			{
				ObjectSecurity os = new ObjectSecurity(DB, UseSystemDatabase);
				// The ObjectACL getter may itself query the database. Empty here means the object
				// has no security record yet.
				if (ObjectACL == Guid.Empty)
				{
					// A missing record is given the default ACL. If adding the record fails,
					// loading still continues with the default ACL in memory.
					objectACL = ACL.DefaultACL;
					try
					{
						os.AddSecurityRecord(this.objectID, this.objectACL, Guid.Empty, this.ObjectType, UseSystemDatabase);
					}
					catch (Exception)
					{}
				}
				os.GetPermissions(objectID, objectPermissions);
				// The flag is set before the ACL timestamp is recorded. ArePermissionsCurrent
				// treats a null aclTimestamp as current.
				objectPermissionsObtained = true;
				if (objectACL != Guid.Empty)
				{
					ACL currACL = ACLFactory.GetFactory().GetACL(DB, objectACL);			// calling factory so object is cached
					// This timestamp is the baseline that ArePermissionsCurrent compares against
					// on later checks.
					aclTimestamp = currACL.Timestamp;
				}
			}
		}

		/// <summary>
		/// Gets the user's effective permissions for this object from current database.
		/// </summary>
		/// <param name="userPermissionsList">A list of permissions for the user to search through.</param>
		/// <param name="db">The database to check the permissions against.</param>
		/// <returns>The effective permissions by user / group.</returns>
		protected byte[] GetUsersEffectivePermissions(ACLPermissions userPermissionsList, Database db)
		{
			return GetUsersOrGroupsEffectivePermissions(userPermissionsList, db);
		}
			
		/// <summary>
		/// Gets the effective ACL Name for a given ACL ID
		/// </summary>
		/// <param name="aclID">ACL ID</param>
		/// <returns>ACL Name</returns>
		protected string GetACLName(Guid aclID)
		{
			if (aclID == Guid.Empty)
			{
				aclID = ACL.DefaultACL;
			}
			// An empty ID resolves to the default ACL's name instead of failing.
			ACL acl = ACLFactory.GetFactory().GetACL(DB, aclID);
			return acl.GetACLName();	
		}

		/// <summary>
		/// Gets the user's effective permissions for this object.
		/// </summary>
		/// <param name="userPermissionsList">A list of permissions for the user to search through.</param>
		/// <returns>The effective permissions by user / group.</returns>
		private byte[] GetUsersEffectivePermissions(ACLPermissions userPermissionsList)
		{
			return GetUsersOrGroupsEffectivePermissions(userPermissionsList, DB);
		}

		/// <summary>
		/// Gets the ACL of the object.
		/// </summary>
		/// <returns>The ACL ID.</returns>
		private Guid getACL() {

			// Objects in the audit database carry no ACL. Empty is returned without querying, and
			// nothing is stored.
			if (DB.ID == Auditing.GetAuditDatabaseID())
			{
				return Guid.Empty;
			}

			ObjectSecurity os = new ObjectSecurity(DB, UseSystemDatabase);
			// The ACL is cached in objectACL as a side effect, and ACLName and ObjectACL rely on
			// that.
			objectACL = os.GetACL(objectID);
			return objectACL;
		}

		/// <summary>
		/// Gets the permissions for the object. 
		/// </summary>
		/// <param name="id">The id of the object.</param>
		/// <param name="type">The object's type.</param>
		/// <returns>A list of permissions byte array.</returns>
		private byte[] GetUsersPermissions(Guid id, DORLERIAObjectType type)
		{
			// Administrators short-circuit here as well. Everyone else gets a fresh permission
			// read for this object on every call.
			if (DB.IsUserDBAdmin)
			{
				return ACL.AllPermissions;
			}
			else 
			{
				ObjectSecurity os = new ObjectSecurity(DB, UseSystemDatabase);
				return os.GetPermissions(id);
			}

		}

		/// <summary>
		/// Gets the user or group's effective permissions for this object.
		/// </summary>
		/// <param name="userPermissionsList">A list of permissions for the user to search through.</param>
		/// <param name="db">The database to check the permissions against.</param>
		/// <returns>The effective permissions by user / group.</returns>
		private byte[] GetUsersOrGroupsEffectivePermissions(ACLPermissions userPermissionsList, Database db)
		{
			// A database administrator gets AllPermissions without the per-user list being
			// consulted at all.
			if (db.IsUserDBAdmin)
			{
				return ACL.AllPermissions;
			}
			else 
			{
				byte[] effectivePerms;

				// Get database user's indvidual permissions
				effectivePerms = userPermissionsList[db.User.ID];
				if (effectivePerms == null)
				{
					// A user with no entry of their own starts from NoPermissions, so only the
					// rights granted through groups count.
					effectivePerms = ACL.NoPermissions;
				}

				// Get database user's group permissions (OR-ed)
				ArrayList membershipList = db.User.MembershipList;
				foreach (Guid memberGroup in membershipList)
				{
					byte[] groupPerms = userPermissionsList[memberGroup];
					if (groupPerms != null)
					{
						int i = 0;
						foreach (byte b in groupPerms)
						{
							// Group bits are OR-ed into the user's own bits, so membership can
							// only add rights, never take them away. For example, user byte 0x01
							// with group byte 0x04 gives 0x05. The loop walks the group array's
							// length and indexes effectivePerms with the same position.
							effectivePerms[i] |= b;
							i++;
						}
					}
				}
				return effectivePerms;
		}
		}


	}
}
