/*
 * Represents one recorded audit event as a serializable object built from a
 * Server.DataContracts.Event, and AuditReport creates one per source event. It keeps the event's
 * group and name, when it happened, the database, the object it concerned, the user, the reason
 * code, document and field data. It also keeps identifiers for the object, the database and the
 * event.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class Event
    {

        /// <summary>
        /// The time and the object type are held as strings, while the object, database and event
        /// identifiers stay Guid values.
        /// </summary>
        private string eventGroupName;
        private string eventName;
        private string eventTime;
        private string databaseName;
        private string objectName;
        private string objectPath;
        private string objectType;
        private string userName;
        private string reasonCode;
        private Guid objectID;
        private Guid databaseID;
        private Guid eventID;
        private string documentID;
        private string fieldData;

        /// <summary>
        /// The only constructor copies all fourteen fields from the source. A null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public Event(DORLERIA.FortisBlue.Server.DataContracts.Event auditEvent)
        {

            this.DatabaseName = auditEvent.DatabaseName;
            this.EventName = auditEvent.EventName;
            // EventTime is turned into text with the source value's parameterless ToString, so its
            // format follows that type's default. It is not parsed back here.
            this.EventTime = auditEvent.EventTime.ToString();
            this.UserName = auditEvent.UserName;
            this.ReasonCode = auditEvent.ReasonCode;
            this.ObjectPath = auditEvent.ObjectPath;
            this.ObjectID = auditEvent.ObjectID;
            this.ObjectName = auditEvent.ObjectName;
            this.EventGroupName = auditEvent.EventGroupName;
            // ObjectType is stored as the text its source value's ToString returns, not as the
            // source type.
            this.ObjectType = auditEvent.ObjectType.ToString();
            this.EventID = auditEvent.EventID;
            // DocumentID and FieldData are copied as strings without conversion, matching the
            // criteria of the same name in AuditReportFilter.
            this.DocumentID = auditEvent.DocumentID;
            this.DatabaseID = auditEvent.DatabaseID;
            this.FieldData = auditEvent.FieldData;
        }

        /// <summary>
        /// The properties only store and return their fields; all conversion happens once, in the
        /// constructor.
        /// </summary>
        [DataMember]
        public string EventGroupName
        {
            get { return this.eventGroupName; }
            set { this.eventGroupName = value; }
        }

        [DataMember]
        public string EventName
        {
            get { return this.eventName; }
            set { this.eventName = value; }
        }

        [DataMember]
        public string EventTime
        {
            get { return this.eventTime; }
            set { this.eventTime = value; }
        }

        [DataMember]
        public string DatabaseName
        {
            get { return this.databaseName; }
            set { this.databaseName = value; }
        }

        [DataMember]
        public string ObjectName
        {
            get { return this.objectName; }
            set { this.objectName = value; }
        }

        [DataMember]
        public string ObjectPath
        {
            get { return this.objectPath; }
            set { this.objectPath = value; }
        }

        [DataMember]
        public string ObjectType
        {
            get { return this.objectType; }
            set { this.objectType = value; }
        }

        [DataMember]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        [DataMember]
        public string ReasonCode
        {
            get { return this.reasonCode; }
            set { this.reasonCode = value; }
        }

        [DataMember]
        public Guid ObjectID
        {
            get { return this.objectID; }
            set { this.objectID = value; }
        }

        [DataMember]
        public Guid DatabaseID
        {
            get { return this.databaseID; }
            set { this.databaseID = value; }
        }

        [DataMember]
        public Guid EventID
        {
            get { return this.eventID; }
            set { this.eventID = value; }
        }

        [DataMember]
        public string DocumentID
        {
            get { return this.documentID; }
            set { this.documentID = value; }
        }

        [DataMember]
        public string FieldData
        {
            get { return this.fieldData; }
            set { this.fieldData = value; }
        }
    }
}
