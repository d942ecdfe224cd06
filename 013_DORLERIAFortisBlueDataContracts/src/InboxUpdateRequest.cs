using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>UpdateInboxRequest</c> method call.
   /// </summary>
   [DataContract]
   public class InboxUpdateRequest : RequestBase
   {
      /// <summary>
      /// Guid.Empty when unset, because Guid is a value type that defaults to all zeros.
      /// </summary>
      private Guid databaseId;

      /// <summary>
      /// Gets and sets which databaseId of the user to connect to.
      /// </summary>
      [DataMember]
      public Guid DatabaseID
      {
         get { return databaseId; }
         set { databaseId = value; }
      }

      /// <summary>
      /// Null until set; the changed inbox travels as one nested data contract.
      /// </summary>
      private Inbox inboxInfo;

      /// <summary>
      /// Gets and sets the information about the Inbox to modify.
      /// </summary>
      [DataMember]
      public Inbox InboxInfo
      {
         // The getter hands back the stored instance, not a copy.
         get { return inboxInfo; }
         set { inboxInfo = value; }
      }

      /// <summary>
      /// Initializes the inbox update request.
      /// </summary>
      public InboxUpdateRequest()
         : base()
      { }
   }
}
