/*
 * Plain data carriers for auditing: a database ID and name, an event category paired with its
 * configured event settings, one audit record about an object, and a display item for a single
 * audit entry. AuditingData builds its category part and its event part from one category ID, so
 * both parts carry the same value. All six shorter AuditingEventRecordData constructors chain into
 * the thirteen-argument one. That constructor turns null or empty strings into DBNull.Value, the
 * ADO.NET marker for a database null, and keeps the arrays as they are.
 */
using System;
using System.Transactions;
using DORLERIA.FortisBlue.Server.DataContracts;


namespace DORLERIA.Fortis.OAL.Internal
{
    /// <summary>
    /// Pairs a database ID with its name. The constructor stores both as given, with no check for
    /// Guid.Empty or null.
    /// </summary>
    public class AuditingDataBaseData
    {
        public Guid DBID;
        public string DBName;

        public AuditingDataBaseData(Guid guidDBID, string strDBName)
        {
            DBID = guidDBID;
            DBName = strDBName;
        }
    }

    /// <summary>
    /// Holds the category half and the event half of one audit configuration entry.
    /// </summary>
    public class AuditingData
    {
        public AuditingCategoryData objAuditingCategoryData;
        public AuditingEventData objAuditingEventData;

        public AuditingData(int intCateroryID, string strEventCategory, int configEventID, string strEventType,
            char chrMayBeDisabled, Guid guidSettingID, char chrEnabled, char chrReasonCodeRequired, Guid guidDatabaseID)
        {
            // The same category ID goes into both parts, so CateroryID on the category data and on
            // the event data match as built here.
            objAuditingCategoryData = new AuditingCategoryData(strEventCategory, intCateroryID);
            objAuditingEventData = new AuditingEventData(configEventID, intCateroryID, strEventType, chrMayBeDisabled,
                guidSettingID, chrEnabled, chrReasonCodeRequired, guidDatabaseID);
        }
    }

    public class AuditingCategoryData
    {
        public int CateroryID;
        public string EventCategory;

        public AuditingCategoryData(string eventCategory, int cateroryID)
        {
            CateroryID = cateroryID;
            EventCategory = eventCategory;
        }
    }

    /// <summary>
    /// The event settings keep their flags as single chars. The constructor copies them unchanged
    /// and neither checks nor converts them.
    /// </summary>
    public class AuditingEventData
    {
        public int ConfigID;
        public int CateroryID;
        public string EventType;
        public char MayBeDisabled;
        public Guid SettingID;
        public char Enabled;
        public char ReasonRequired;
        public Guid DatabaseID;

        public AuditingEventData(int configEventID, int intCateroryID, string strEventType,
            char chrMayBeDisabled, Guid guidSettingID, char chrEnabled, char chrReasonCodeRequired, Guid guidDatabaseID)
        {
            ConfigID = configEventID;
            CateroryID = intCateroryID;
            EventType = strEventType;
            MayBeDisabled = chrMayBeDisabled;
            SettingID = guidSettingID;
            Enabled = chrEnabled;
            ReasonRequired = chrReasonCodeRequired;
            DatabaseID = guidDatabaseID;
        }
    }

    /// <summary>
    /// One audit record about an object. As the constructors leave them, the object-typed fields
    /// hold either the string or DBNull.Value, and never null or an empty string. The constructors
    /// do not set EventGroupName, EventName and EventTime, so those stay null, null and
    /// DateTime.MinValue until a caller assigns them.
    /// </summary>
    public class AuditingEventRecordData
    {
        public Guid ObjectID;
        public int ObjectType;
        public object ObjectACLName;
        public object ObjectName;
        public object ObjectPath;
        public string[] AttributeNames;
        public string[] AttributeValues;
        public string[] AttributePreviousValues;
        public Guid[] TypeIDs;
        public Guid[] FieldIDs;
        public object ReasonCode;
        public object DocumentID;
        public object FieldData;
        public string EventGroupName;
        public string EventName;
        public DateTime EventTime;

        /// <summary>
        /// Shortest form. Everything after the name is null, so the path, reason, document and
        /// field data become DBNull.Value and every array stays null.
        /// </summary>
        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName)
            : this(objectID, aclName, objectType, objectName, null, null, null, null, null, null, null, null, null)
        {}

        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath)
            : this(objectID, aclName, objectType, objectName, objectPath, null, null, null, null, null, null, null, null)
        {}

        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath,
            string[] attributeNames, string[] attributeValues, string[] attributePreviousValues)
            : this(objectID, aclName, objectType, objectName, objectPath, attributeNames, attributeValues, attributePreviousValues, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Passes documentID in the twelfth slot. The type ID array, the field ID array and the
        /// reason code stay null.
        /// </summary>
        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath,
            string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, string documentID)
            : this(objectID, aclName, objectType, objectName, objectPath, attributeNames, attributeValues, attributePreviousValues, null, null, null, documentID, null)
        {}

        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath,
            string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, string documentID, string fieldData)
            : this(objectID, aclName, objectType, objectName, objectPath, attributeNames, attributeValues, attributePreviousValues, null, null, null, documentID, fieldData)
        { }


        /// <summary>
        /// Here the sixth argument is the reason code and not a document ID, and no attribute
        /// arrays are taken.
        /// </summary>
        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath, string reasonCode)
            : this(objectID, aclName, objectType, objectName, objectPath, null, null, null, null, null, reasonCode, null, null)
        {}

        public AuditingEventRecordData(Guid objectID, string aclName, ObjectTypes objectType, string objectName, string objectPath,
            string[] attributeNames, string[] attributeValues, string[] attributePreviousValues, Guid[] typeIDs, Guid[] fieldIDs,
            string reasonCode, string documentID, string fieldData)
        {
            ObjectID = objectID;
            // Stored as the enum's integer value; for example, an ObjectTypes member whose value
            // is 3 is stored as 3.
            ObjectType = (int)objectType;

            // Null and "" both become DBNull.Value. A whitespace-only name is kept, because only
            // an exact empty string is tested.
            ObjectACLName = (aclName != null && aclName != "") ? (object)aclName : DBNull.Value;

            ObjectName = (objectName != null && objectName != "") ? (object)objectName : DBNull.Value;

            ObjectPath = (objectPath != null && objectPath != "") ? (object)objectPath : DBNull.Value;

            // The arrays are assigned by reference, not copied, and any of them may be null. Their
            // lengths are not compared with each other.
            AttributeNames = attributeNames;
            AttributeValues = attributeValues;
            AttributePreviousValues = attributePreviousValues;
            TypeIDs = typeIDs;
            FieldIDs = fieldIDs;
            ReasonCode = (reasonCode != null && reasonCode != "") ? (object)reasonCode : DBNull.Value;
            // String.IsNullOrEmpty gives the same result as the explicit null-and-empty tests
            // above.
            DocumentID = (!String.IsNullOrEmpty(documentID)) ? (object)documentID : DBNull.Value;
            FieldData = (!String.IsNullOrEmpty(fieldData)) ? (object)fieldData : DBNull.Value;
        }
    }

    /// <summary>
    /// Display form of one audit entry. Each property reads and writes its matching public field,
    /// so setting a value through either route changes the same value.
    /// </summary>
    public class AuditItem
    {
        public string user;
        public string dateTime;
        public string eventType;
        public string[] attributeNames;
        public string[] attributeValues;

        public AuditItem()
        { }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The date and time are held as a string, not a DateTime, so any formatting happens
        /// wherever the value is set.
        /// </summary>
        public string EventDateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public string[] AttributeNames
        {
            get { return attributeNames; }
            set { attributeNames = value; }
        }

        public string[] AttributeValues
        {
            get { return attributeValues; }
            set { attributeValues = value; }
        }

        public string EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

    }
}
