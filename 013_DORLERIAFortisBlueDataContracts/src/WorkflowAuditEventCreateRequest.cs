using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowAuditEventCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowAuditEventCreateRequest : RequestBase
   {
      /// <summary>
      /// Enum value; a member without EnumMember cannot be serialized.
      /// </summary>
      private WorkflowAuditEvent eventType;
      /// <summary>
      /// Gets and sets the type of the event.
      /// </summary>
      [DataMember]
      public WorkflowAuditEvent EventType
      {
         get { return eventType; }
         set { eventType = value; }
      }

      /// <summary>
      /// Free text; null when unset.
      /// </summary>
      private string objectName;
      /// <summary>
      /// Gets and sets the name of the node in the system.
      /// </summary>
      [DataMember]
      public string ObjectName
      {
         get { return objectName; }
         set { objectName = value; }
      }

      /// <summary>
      /// The three attribute arrays are separate data members and are sent as given.
      /// </summary>
      private string[] attributeNames;
      /// <summary>
      /// Gets and sets the other attribute names.
      /// </summary>
      [DataMember]
      public string[] AttributeNames
      {
         // The getter hands back the stored array itself, not a copy.
         get { return attributeNames; }
         set { attributeNames = value; }
      }

      /// <summary>
      /// The three arrays are read side by side, so the value at index i belongs with
      /// AttributeNames[i].
      /// </summary>
      private string[] attributeValues;
      /// <summary>
      /// Gets and sets the other attribute values.
      /// </summary>
      [DataMember]
      public string[] AttributeValues
      {
         // Nothing here checks that this array has the same length as AttributeNames.
         get { return attributeValues; }
         set { attributeValues = value; }
      }

      /// <summary>
      /// Read side by side with AttributeNames and AttributeValues, where the value at index i is
      /// the earlier value of the same attribute.
      /// </summary>
      private string[] attributePreviousValues;
      /// <summary>
      /// Gets and sets the other attribute previous values.
      /// </summary>
      [DataMember]
      public string[] AttributePreviousValues
      {
         // The getter hands back the stored array itself, not a copy.
         get { return attributePreviousValues; }
         set { attributePreviousValues = value; }
      }

      /// <summary>
      /// A string rather than a Guid, so the identifier format is not checked by the serializer.
      /// </summary>
      private string documentID;
      /// <summary>
      /// Gets and sets the document identifier for the audit event.
      /// </summary>
      [DataMember]
      public string DocumentID
      {
         // Null when unset; this contract does not check it.
         get { return documentID; }
         set { documentID = value; }
      }

      /// <summary>
      /// Initializes the workflow audit event create request.
      /// </summary>
      public WorkflowAuditEventCreateRequest()
         : base()
      { }
   }
}
