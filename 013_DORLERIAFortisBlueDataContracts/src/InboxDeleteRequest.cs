using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{   
   /// <summary>
   /// Data contract for the <c>CreateInboxDeleteRequest</c> method call.
   /// </summary>
   [DataContract]
   public class InboxDeleteRequest : RequestBase
   {
      /// <summary>
      /// Guid.Empty when unset, because Guid is a value type that defaults to all zeros.
      /// </summary>
      private Guid inboxID;
      /// <summary>
      /// Gets and sets the unique identifier for the inbox.
      /// </summary>
      [DataMember]
      public Guid InboxID
      {
         // The data member is named InboxID, so renaming the property changes the wire contract.
         get { return inboxID; }
         set { inboxID = value; }
      }   

      /// <summary>
      /// Initializes the inbox delete request.
      /// </summary>
      public InboxDeleteRequest() 
         : base()
      { }   
   }
}
