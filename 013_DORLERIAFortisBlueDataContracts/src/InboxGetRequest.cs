using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>InboxGetRequest</c> method call.
   /// </summary>
   [DataContract]
   public class InboxGetRequest : RequestBase
   {
      /// <summary>
      /// Guid.Empty when unset, because Guid is a value type that defaults to all zeros.
      /// </summary>
      private Guid inboxId;

      /// <summary>
      /// Gets and sets the unique identifier for the inbox.
      /// </summary>
      [DataMember]
      public Guid InboxID
      {
         // The data member is named InboxID, so renaming the property changes the wire contract.
         get { return inboxId; }
         set { inboxId = value; }
      }

      /// <summary>
      /// Initializes the inbox get request.
      /// </summary>
      public InboxGetRequest()
         : base()
      { }
   }
}
