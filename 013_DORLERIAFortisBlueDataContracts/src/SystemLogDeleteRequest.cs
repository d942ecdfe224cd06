using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SystemLogDeleteRequest</c> service call.
   /// </summary>
   [DataContract]
   public class SystemLogDeleteRequest : RequestBase
   {
      /// <summary>
      /// Null when unset; duplicates or an empty array are passed to the service as given.
      /// </summary>
      private Guid[] systemLogIds;

      /// <summary>
      /// Gets and sets the system log guids that should be deleted.
      /// </summary>
      [DataMember]
      public Guid[] SystemLogIds
      {
         // The getter hands back the stored array, so later changes show up in the request.
         get { return systemLogIds; }
         set { systemLogIds = value; }
      }

      /// <summary>
      /// Initializes the system log delete request.
      /// </summary>
      public SystemLogDeleteRequest()
         : base()
      { }
   }
}
