using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SharePointMappingDeleteRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SharePointMappingDeleteRequest : RequestBase
   {
      /// <summary>
      /// Guid.Empty when unset, because Guid is a value type that defaults to all zeros.
      /// </summary>
      private Guid id;
      /// <summary>
      /// Gets and sets the SharePoint mapping to delete.
      /// </summary>
      [DataMember]
      public Guid ID
      {
         // The data member is named ID, so renaming the property changes the wire contract.
         get { return id; }
         set { id = value; }
      }

      /// <summary>
      /// Initializes the SharePoint mapping delete request.
      /// </summary>
      public SharePointMappingDeleteRequest()
         : base()
      { }
   }
}
